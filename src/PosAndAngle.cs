using UnityEngine;

/// <summary>
/// A dot of an escort route on the map: its place and its turn (Euler angles).
/// </summary>
public class PosAndAngle
{
    public Vector3 pos;
    public Vector3 rotaion;
}
