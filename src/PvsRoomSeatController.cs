using UnityEngine;

/// <summary>
/// A seat of the cross-server waiting room: the player's portrait by profession (picPaths) and
/// either the points battle data (area, name, win streak, points) or the rank battle data (area,
/// name, level). DisPlayInfo(false) empties the seat.
/// </summary>
public class PvsRoomSeatController : MonoBehaviour
{
    public UITexture RoleTex;
    public GameObject infoPanel;
    public UILabel Lbl_Area;
    public UILabel Lbl_Name;
    public UILabel Lbl_KillNum;
    public UILabel Lbl_Integral;
    public UILabel Lbl_Level;
    public string[] picPaths;
    public bool bSelf;

    public void DisPlayInfo(bool show)
    {
        if (infoPanel != null)
        {
            infoPanel.SetActive(show);
        }
        RoleTex.gameObject.SetActive(show);
    }

    public void SetData(string area, string name, string killNum, string integral)
    {
        Lbl_Area.text = area;
        Lbl_Name.text = name;
        Lbl_KillNum.text = killNum;
        Lbl_Integral.text = integral;
    }

    public void SetPvsRankData(string area, string name, string level)
    {
        Lbl_Area.text = area;
        Lbl_Name.text = name;
        Lbl_Level.text = level;
    }

    public void SetPic(int occupation)
    {
        if (picPaths == null || occupation < 0 || occupation >= picPaths.Length)
        {
            return;
        }
        RoleTex.material = Singleton<TextureMgr>.Instance.GetMaterialPath(picPaths[occupation], RoleTex);
    }
}
