/*
 * Fills one rank row's three labels and sets the row sprite to crystal_red_small when the id
 * matches the local role, and to crystal otherwise.
 */
using UnityEngine;

public class FlowerRankCell : MonoBehaviour {

	public UILabel	Lbl_Rank;
	public UILabel 	Lbl_Name;
	public UILabel	Lbl_Flower;
	public UISprite sprite;

	public void SetData(string rank, long id, string name, string flower)
	{
		Lbl_Rank.text 	= rank;
		Lbl_Name.text 	= name;
		Lbl_Flower.text = flower;

		if(id == Client.ClientRole.role_id)
		{
			sprite.spriteName = "crystal_red_small";
		}
		else
		{
			sprite.spriteName = "crystal";
		}
	}
}
