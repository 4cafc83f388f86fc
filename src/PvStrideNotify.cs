/*
 * Sends the world-war message matching the button's role and the player's current PvS room state.
 */
using net_protocol;
using UnityEngine;

public class PvStrideNotify : MonoBehaviour {

    /// <summary>
    /// 是否是界面上的匹配按键还是离开房间的按键
    /// </summary>
    public bool bOpen;

    /// <summary>
    /// With bOpen unset, a player in a room cancels the match (score phase) or the ready (other
    /// phases); otherwise the player quits.
    /// </summary>
    private void OnClick()
    {
        if (bOpen)
        {
            Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDWAR_ENTER);
        }
        else
        {
            if (Client.PvStrideMgr.bAtPvsRoom)
            {
                if (Client.PvStrideMgr.CurPvsState == PVS_State.Pvs_IntegralBattle)
                {
                    Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDWAR_SCOREGAME_MATCH_CANCEL);
                }
                else
                {
                    Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDWAR_RANKINGGAME_READY_CANCEL);
                }
            }
            else
            {
                Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDWAR_QUIT);
            }
        }
    }
}
