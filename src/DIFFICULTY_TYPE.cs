/// <summary>
/// Values of the GameScene table's Difficulty column; the values are GameScene.ESceneDifficulty's.
/// </summary>
public enum DIFFICULTY_TYPE
{
    DIFFICULTY_HERO = (int)GameScene.ESceneDifficulty.E_SD_Hero,
    DIFFICULTY_HARD = (int)GameScene.ESceneDifficulty.E_SD_Hard
}
