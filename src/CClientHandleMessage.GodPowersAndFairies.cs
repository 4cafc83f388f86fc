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

    /// <summary>
    /// The god weapons the role has opened.
    /// </summary>
    private void HandleGodWeaponList(CNetRecvMsg msg)
    {
        S2CGodWeaponList list = msg.DeSerializeProtocol<S2CGodWeaponList>();
        Client.GodWeaponMgr.InitWeaponList(list.open_weapon);
        Client.DoRefreshWeaponUI();
    }

    /// <summary>
    /// A soul put on or taken off a god weapon; the soul items themselves move by the inventory replies.
    /// </summary>
    private void HandleGodWeaponSoul(CNetRecvMsg msg)
    {
        Client.DoRefreshWeaponUI();
    }

    /// <summary>
    /// The powers worn in each group after one is put on or taken off.
    /// </summary>
    private void HandleGodPowerEquip(CNetRecvMsg msg)
    {
        S2CGodPowerEquips equips = msg.DeSerializeProtocol<S2CGodPowerEquips>();
        Client.AngelMgr.InitPowerEqip(equips.godpower_equip);
        Client.DoGodPowerEquipUpdate();
    }

    /// <summary>
    /// The role's fairies after any change to them.
    /// </summary>
    private void HandleSpriteUpdate(CNetRecvMsg msg)
    {
        S2CSprites sprites = msg.DeSerializeProtocol<S2CSprites>();
        Client.FairyMgr.Init(sprites.sprites);
        Client.DoSpriteUPdate();
    }

    /// <summary>
    /// A fairy passive skill learned or upgraded.
    /// </summary>
    private void HandleSpriteSkill(CNetRecvMsg msg)
    {
        Skill skill = msg.DeSerializeProtocol<Skill>();
        Client.RoleSkills.SetFairyPassiveSkillInfo(skill.skill_id, skill.level);
        Client.DoSkillDataUpdate(skill.skill_id);
    }

    /// <summary>
    /// The system cooldowns (equipment strengthening; skill upgrade) as the enter data carries them.
    /// </summary>
    private void HandleSystemCD(CNetRecvMsg msg)
    {
        PBString cd = msg.DeSerializeProtocol<PBString>();
        Client.SysCDGroup.Init(cd.str_value);
    }
}
