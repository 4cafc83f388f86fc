using UnityEngine;

/// <summary>
/// Records where the local player last walked to in the city, kept in Client.ClientPos.
/// </summary>
public class ClientPos
{
    public static void Set(float x, float y, int z)
    {
        Client.ClientPos = new Vector3(x, y, z);
    }
}
