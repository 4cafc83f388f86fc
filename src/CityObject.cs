using UnityEngine;

/// <summary>
/// Base of the things placed in the city scene (NPC markers, effects over players).
/// </summary>
public class CityObject : MonoBehaviour
{
}
