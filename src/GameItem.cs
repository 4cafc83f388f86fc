/// <summary>
/// The item passed along with the ghost, pet and soul events.
/// </summary>
public class GameItem
{
}
