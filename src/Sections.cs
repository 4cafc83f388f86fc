/// <summary>
/// Award step of the cross-server ranking as the server sends it, from 1.
/// </summary>
public enum Sections
{
    FirstAwardSection = 1,
    SecondAwardSection = 2,
    FinalAwardSection = 3,
    PointAwardSection = 4
}
