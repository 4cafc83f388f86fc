using UnityEngine;

/// <summary>
/// The layer of the angel screen that the flying power effects are put under while they move.
/// </summary>
public class AngelBlessMovePanel : MonoBehaviour
{
}
