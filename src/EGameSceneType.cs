/// <summary>
/// Values of the GameScene table's Difficulty column; the values are GameScene.ESceneDifficulty's.
/// </summary>
public enum EGameSceneType
{
    HERO = (int)GameScene.ESceneDifficulty.E_SD_Hero,
    DIYU = (int)GameScene.ESceneDifficulty.E_SD_Hard
}
