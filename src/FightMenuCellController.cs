using net_protocol;
using UnityEngine;

/// <summary>
/// One line of the kingdom battle table: the two guilds that fight in place id, one per side, with
/// a mark on the winner. A side without a guild stays empty.
/// </summary>
public class FightMenuCellController : MonoBehaviour
{
    public UISprite orderSprite;
    public UILabel leftGangName;
    public UILabel leftServerName;
    public GameObject leftWin;
    public UILabel rightGangName;
    public UILabel rightServerName;
    public GameObject rightWin;

    public void SetData(int id, PBUnionGangInfo left, PBUnionGangInfo right)
    {
        orderSprite.spriteName = string.Format("{0}{1}", JoinFightCellController.preName, id);
        SetSide(left, leftGangName, leftServerName, leftWin);
        SetSide(right, rightGangName, rightServerName, rightWin);
    }

    private void SetSide(PBUnionGangInfo gang, UILabel gangName, UILabel serverName, GameObject win)
    {
        gangName.text = gang != null ? gang.gangName : string.Empty;
        serverName.text = gang != null ? gang.serverName : string.Empty;
        if (win != null)
        {
            win.SetActive(gang != null && gang.isWin);
        }
    }
}
