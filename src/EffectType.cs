/// <summary>
/// Three effect kinds, Mine, FarmHarvest and FarmFood, numbered 0 to 2 in declaration order.
/// </summary>
public enum EffectType
{
    Mine,
    FarmHarvest,
    FarmFood
}
