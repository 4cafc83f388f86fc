using UnityEngine;

/// <summary>
/// A pending spawn: Count monsters of Id to place around Position within Radius, facing VDir.
/// </summary>
public class ModelAddPlayer
{
    public int Id;
    public int Count;
    public Vector3 Position;
    public float Radius;
    public Vector3 VDir;
}
