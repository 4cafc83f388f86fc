using UnityEngine;

/// <summary>
/// Turns a ground height into a draw depth: the lower on the screen, the nearer and the higher the
/// depth. Placed on the map's "Near" object.
/// </summary>
public class NearRange : MonoBehaviour
{
    /// <summary>
    /// Depth of a sprite standing at height 0.
    /// </summary>
    public int nearDepth = 1000;
    /// <summary>
    /// Depth steps per world unit of height.
    /// </summary>
    public float depthPerUnit = 1f;

    /// <summary>
    /// With the defaults, y 0 gives 1000 and y 250 gives 750.
    /// </summary>
    public int CalNearDepth(float y)
    {
        return nearDepth - Mathf.RoundToInt(y * depthPerUnit);
    }
}
