using UnityEngine;

/// <summary>
/// The walkable area of a map, in world units. Placed on the map object; the battle scene moves
/// its left and right edges as the sections open.
/// </summary>
public class MoveRange : MonoBehaviour
{
    public int left;
    public int right = 960;
    public int bottom;
    public int top = 320;
}
