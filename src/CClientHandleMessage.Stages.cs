using net_protocol;

public partial class CClientHandleMessage : ILogicHandleMessage
{
    /// <summary>
    /// The server lets the player into the campaign stage asked for, a fight of its own (no tower
    /// or gang run): the battle level loads.
    /// </summary>
    private void HandleSceneEnterScene(CNetRecvMsg msg)
    {
        PBInt scene = msg.DeSerializeProtocol<PBInt>();
        Client.PveState = E_PVE_STATE.E_PVE_STATE_NONE;
        Client.CurrentScene.ID = scene.int_value;
        Client.CurrentScene.Enter();
    }

    /// <summary>
    /// The player's battle attributes as the server computes them for the fight.
    /// </summary>
    private void HandlePlayerBattleAttr(CNetRecvMsg msg)
    {
        S2CPlayerBattleAttr attr = msg.DeSerializeProtocol<S2CPlayerBattleAttr>();
        Client.RoleBattle.Battle = attr.player_attr;
        Client.DoBattleAttrChanged();
    }

    /// <summary>
    /// A stage the player won, with its stars: the stages it opens become playable.
    /// </summary>
    private void HandleScenePassed(CNetRecvMsg msg)
    {
        PBPassSceneInfo info = msg.DeSerializeProtocol<PBPassSceneInfo>();
        Client.BattleMgr.OnScenePassed(info);
    }
}
