/// <summary>
/// Win rule of a PVE scene (SceneControl.SceneGameType): the first three are GameScene.EGateType's
/// pass, time and live rules, KilledMonster follows them.
/// </summary>
public enum ESceneGameType
{
    MonsterSet = (int)GameScene.EGateType.E_GT_Pass,
    TimeSetMonsterKilled = (int)GameScene.EGateType.E_GT_Time,
    WorldBoss = (int)GameScene.EGateType.E_GT_Live,
    KilledMonster = 3
}
