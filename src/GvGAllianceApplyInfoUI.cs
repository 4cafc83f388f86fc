/*
 * Shows one guild's name, server, level and prestige, and answers its union application: accept
 * and refuse each send the kept gang id to the server in a PBLong under their own opcode.
 */
using net_protocol;
using UnityEngine;

/// <summary>
/// One guild asking to join the player's union, with buttons to accept or refuse it.
/// </summary>
public class GvGAllianceApplyInfoUI : MonoBehaviour
{
    public UILabel Lbl_GangName;
    public UILabel Lbl_ServerName;
    public UILabel Lbl_Level;
    public UILabel Lbl_Prestige;

    /// <summary>
    /// Set by SetData; both answers send it, so SetData must run before either button is clicked.
    /// </summary>
    private long m_GangId;

    public void SetData(string gangName, long gangId, string serverName, int gangLevel, int gangPrestige)
    {
        m_GangId = gangId;
        Lbl_GangName.text = gangName;
        Lbl_ServerName.text = serverName;
        Lbl_Level.text = gangLevel.ToString();
        Lbl_Prestige.text = gangPrestige.ToString();
    }

    void OnAccept()
    {
        Answer(NetOpcodes_C2SEnum.C2S_KING_APPLY_UNION_ACCEPT);
    }

    void OnRefuse()
    {
        Answer(NetOpcodes_C2SEnum.C2S_KING_APPLY_UNION_REFUSE);
    }

    private void Answer(int opcode)
    {
        PBLong gang = new PBLong();
        gang.long_value = m_GangId;
        Client.NetWork.SendNetMessage(opcode, gang);
    }
}
