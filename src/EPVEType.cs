/// <summary>
/// The timed SceneControl.SceneGameType values, for which the scene shows its clock; ESceneGameType's values.
/// </summary>
public enum EPVEType
{
    E_PVE_SECTION = ESceneGameType.TimeSetMonsterKilled,
    E_PVE_TOWER = ESceneGameType.KilledMonster
}
