/*
 * Draws an on-screen table of the player's battle attributes for debugging. Start reads the
 * current values and subscribes to the client's attribute-change event, which swaps in newer
 * values, and OnDestroy removes that subscription. OnGUI draws nothing until values exist, and
 * fills its area with a one-pixel black texture that is built once.
 */
using UnityEngine;

using net_protocol;

public class DebugForPlayeInfo : MonoBehaviour {

    PlayerBattleAttr battleAttr;

    Texture2D texture;

	// Use this for initialization
	void Start () {
        battleAttr = Client.RoleBattle.Battle;
        Singleton<Client>.Instance.BattleAttrChanged += OnBattleAttrChanged;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        if (battleAttr == null)
        {
            return;
        }

        // The caller's GUI colour is saved here and restored at the end, so other GUI code is
        // unaffected.
        Color oldColor = GUI.color;
        GUI.color = Color.white;

        GUIStyle mGuiStyle1 = new GUIStyle();


        if (texture == null)
        {
            // Cached in a field so the texture is created on the first call only, not on every
            // OnGUI call.
            texture = MakeTex(1, 1, Color.black);
        }

        mGuiStyle1.normal.background = texture;

        // The left column holds labels and the right column holds values in the same order, so
        // each label and its value must stay paired when editing.
        GUILayout.BeginArea(new Rect(0, 200, 200, 350), mGuiStyle1);
        GUILayout.BeginHorizontal();

        GUILayout.BeginVertical();

        GUILayout.Label("Life:");
        GUILayout.Label("PhysicsAttack:");
        GUILayout.Label("PhysicsDefence:");
        GUILayout.Label("MagicAttack:");
        GUILayout.Label("MagicDefence:");
        GUILayout.Label("StuntAttack:");
        GUILayout.Label("StuntDefence:");
        GUILayout.Label("Hit:");
        GUILayout.Label("Duck:");
        GUILayout.Label("Crit:");
        GUILayout.Label("Tenacity:");
        GUILayout.Label("Brokenarmour:");
        GUILayout.Label("Ward:");
        GUILayout.EndVertical();

        GUILayout.BeginVertical();
        GUILayout.Label(battleAttr.life.ToString());
        GUILayout.Label(battleAttr.physics_attack.ToString());
        GUILayout.Label(battleAttr.physics_defence.ToString());
        GUILayout.Label(battleAttr.magic_attack.ToString());
        GUILayout.Label(battleAttr.magic_defence.ToString());
        GUILayout.Label(battleAttr.stunt_attack.ToString());
        GUILayout.Label(battleAttr.stunt_defence.ToString());
        GUILayout.Label(battleAttr.hit.ToString());
        GUILayout.Label(battleAttr.duck.ToString());
        GUILayout.Label(battleAttr.crit.ToString());
        GUILayout.Label(battleAttr.tenacity.ToString());
        GUILayout.Label(battleAttr.brokenarmour.ToString());
        GUILayout.Label(battleAttr.ward.ToString());

        GUILayout.EndVertical();
        

        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        GUI.color = oldColor;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.BattleAttrChanged -= OnBattleAttrChanged;
    }

    void OnBattleAttrChanged()
    {
        battleAttr = Client.RoleBattle.Battle;
    }

    /// <summary>
    /// Fills a width-by-height texture with one colour; Apply uploads the pixels.
    /// </summary>
    Texture2D MakeTex(int width, int height, Color color)
    {
        Color[] pix = new Color[width * height];

        for (int i = 0; i < pix.Length; i++)
            pix[i] = color;

        Texture2D result = new Texture2D(width, height);
        result.SetPixels(pix);
        result.Apply();

        return result;
    }
}
