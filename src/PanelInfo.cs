/*
 * Groups a UIPanel and its position with a UIAtlas, a UITexture and an IsAtlas flag.
 */
using UnityEngine;

public class PanelInfo
{
    public UIPanel Panel;
    public Vector3 PanelPos;

    public UIAtlas Atlas;
    public UITexture Tex;
    public bool IsAtlas = true;
}
