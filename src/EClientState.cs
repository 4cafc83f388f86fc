/// <summary>
/// State of the client, one per scene it loads; E_CS_None (the default) is the state before the game starts.
/// </summary>
public enum EClientState
{
    E_CS_None,
    E_CS_Welcome,
    E_CS_Login,
    E_CS_KakaoLogin,
    E_CS_Reconect,
    E_CS_Hall,
    E_CS_PVEOne,
    E_CS_PVEMulity,
    E_CS_PVEMore,
    E_CS_Tower,
    E_CS_Activity,
    E_CS_RoomScene,
    E_CS_PVP,
    E_CS_PVPAsync,
    E_CS_PVPUI,
    E_CS_PVPStride,
    E_CS_GangScene,
    E_CS_GvGBattle,
    E_CS_GVGScene,
    E_CS_GodWeapon,
    E_CS_MagicRing,
    E_CS_Angel,
    E_CS_Star,
    E_CS_Ghost,
    E_CS_Rune,
    E_CS_StoreHouse,
    E_CS_ChallengeQuest,
    E_CS_Crystal,
    E_CS_Pet
}
