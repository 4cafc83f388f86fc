/// <summary>
/// The location field of a monster in a scene file; the values are EMonsterInit's.
/// </summary>
public enum EV_MONSTER_ENTER
{
    E_SSM_E_JUMP = EMonsterInit.E_JUMP_DOWN,
    E_SSM_E_MAX = EMonsterInit.E_BEFORE
}
