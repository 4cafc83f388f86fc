/*
 * Drives one clickable icon in a virtue list. RefreshData sets the sprite, its size, an outline
 * and a coloured label from a St_Virtue. OnClick passes the stored virtue to the handler given to
 * SetData.
 */
using UnityEngine;

public class WingVirtueCell : MonoBehaviour 
{

    public UISprite PicSprite;

    public UISprite OutSprite;

    public UILabel Lbl_lb;

    private St_Virtue mCurVirtue;
    public St_Virtue CurVirtue { get { return mCurVirtue; } }

    private OnVirtueClick VirtueClick;

    public void SetData(St_Virtue vir,OnVirtueClick handle)
    {
        VirtueClick = handle;
        RefreshData(vir);
    }

    public void RefreshData(St_Virtue vir)
    {
        mCurVirtue = vir;
        PicSprite.spriteName = mCurVirtue.SpName;
        // Type 0 gets a 96x78 icon and the grey label colour 686868; other types get a 60x60 icon
        // and the virtue's own nameColor.
        if (vir.Type == 0)
        {
            PicSprite.transform.localScale = new Vector3(96, 78, 1);
        }
        else
        {
            PicSprite.transform.localScale = new Vector3(60, 60, 1);
        }
        // The outline is turned off first and shown again only for VirtueType.Virtue, so reused
        // cells don't keep a stale outline.
        OutSprite.gameObject.SetActive(false);
        if (vir.Type == VirtueType.Virtue)
        {
            OutSprite.gameObject.SetActive(true);
        }
        // Builds an NGUI colour-tagged label of the form [rrggbb]name[-].
        Lbl_lb.text = string.Format( "[{0:s}]{1:s}{2:s}", vir.Type == 0 ? "686868":mCurVirtue.nameColor,mCurVirtue.ViName, "[-]");
    }

    private void OnClick()
    {
        if (VirtueClick != null)
        {
            VirtueClick(mCurVirtue);
        }
    }

    public delegate void OnVirtueClick(St_Virtue vi);

}
