using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public partial class CClientHandleMessage : ILogicHandleMessage
{
    /// <summary>
    /// The angels' unlock flags and the powers in the summon slots after a summon, collect or sell.
    /// </summary>
    private void HandleGodPowerUpdate(CNetRecvMsg msg)
    {
        S2CPowers powers = msg.DeSerializeProtocol<S2CPowers>();
        Client.AngelMgr.InitFlag(powers.npc_flags, powers.powers);
        Client.DoGodPowerUpdate(powers.seq, (ENUM_ANGEL_OPERATE)powers.op);
    }

    /// <summary>
    /// The role's divine power fragments.
    /// </summary>
    private void HandleGodPowerPiece(CNetRecvMsg msg)
    {
        PBInt piece = msg.DeSerializeProtocol<PBInt>();
        Client.ClientRole.godpower_piece = piece.int_value;
        Client.DoGodPowerChanged();
    }
}
