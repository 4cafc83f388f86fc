using UnityEngine;

/// <summary>
/// Where a convoy sets out on the escort map, and which of the three ways it takes.
/// </summary>
public class BirthPoint
{
    public Vector3 pos;
    public int wayNumber;
}
