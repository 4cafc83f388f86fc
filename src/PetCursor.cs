using UnityEngine;

/// <summary>
/// The cursor that marks the chosen skill slot of the pet skill screen.
/// </summary>
public class PetCursor : MonoBehaviour
{
}
