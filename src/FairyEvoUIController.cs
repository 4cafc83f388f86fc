/*
 * Sets up three element head textures on start, each drawn at depth 4 with the BattleMap material.
 */
using UnityEngine;

public class FairyEvoUIController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Material mat = Resources.Load("Material/BattleMap") as Material;

		texFire.depth = 4;
		// Each texture gets its own copy of the material, so setting its mainTexture leaves the
		// loaded asset and the other two textures unchanged.
		texFire.material = new Material(mat);
		texFire.material.mainTexture = texFire.AysnLoadTex("Textures/UITexture/FairyHead/fire", ".png");

		texWater.depth = 4;
		texWater.material = new Material(mat);
		texWater.material.mainTexture = texWater.AysnLoadTex("Textures/UITexture/FairyHead/water", ".png");

		texDark.depth = 4;
		texDark.material = new Material(mat);
		texDark.material.mainTexture = texDark.AysnLoadTex("Textures/UITexture/FairyHead/dark", ".png");
	}

	public UITexture texFire;
	public UITexture texWater;
	public UITexture texDark;
}
