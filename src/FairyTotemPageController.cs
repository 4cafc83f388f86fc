/*
 * Sets a totem page's background sprite, tint and scale. The tint comes from a six-character hex
 * colour string at 20% alpha.
 */
using UnityEngine;

public class FairyTotemPageController : MonoBehaviour
{
    public UISprite logo;
    
    public void SetBackgroud(string name, string color)
    {
        logo.spriteName = name;
        // The colour string from the totem type data is expected as "RRGGBB".
        logo.color = SetColor(color, 0.2f);
        logo.transform.localScale = new Vector3(450f, 300f, 0);
        logo.MakePixelPerfect();
    }

    /// <summary>
    /// Parses "RRGGBB" into 0-1 channels. For example, "FF8000" gives (1, 0.502, 0, alpha).
    /// </summary>
    private Color SetColor(string scolor, float alpha)
    {
        if (scolor != null && scolor.Length == 6)
        {
            string r = scolor.Substring(0, 2);
            string g = scolor.Substring(2, 2);
            string b = scolor.Substring(4, 2);

            // Convert.ToInt32 with base 16 throws FormatException on characters that are not hex,
            // even when the length is 6.
            return new Color(System.Convert.ToInt32(r, 16) / 255.0f, System.Convert.ToInt32(g, 16) / 255.0f, System.Convert.ToInt32(b, 16) / 255.0f, alpha);
        }
        // Null or any length other than 6 gives opaque white, and the alpha argument is not
        // applied.
        return Color.white;
    }
};
