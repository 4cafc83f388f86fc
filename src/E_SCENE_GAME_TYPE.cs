/// <summary>
/// SceneControl.SceneGameType values under the names SceneControl.GameModes.cs uses; the values are ESceneGameType's.
/// </summary>
public enum E_SCENE_GAME_TYPE
{
    E_SGT_ARMY = ESceneGameType.MonsterSet,
    E_SGT_BORM = ESceneGameType.TimeSetMonsterKilled,
    E_SGT_MONSTERDEATH = ESceneGameType.KilledMonster
}
