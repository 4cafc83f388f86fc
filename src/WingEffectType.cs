/// <summary>
/// Wing effects; each name is the wing table column that holds its clip.
/// </summary>
public enum WingEffectType
{
    HallStand,
    HallRun,
    WingAway
}
