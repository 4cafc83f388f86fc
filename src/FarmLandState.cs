/// <summary>
/// Land states Lock, ActiveForSeed, SeedIng and Food, valued 0 to 3 in order.
/// </summary>
public enum FarmLandState
{
    Lock,
    ActiveForSeed,
    SeedIng,
    Food
}
