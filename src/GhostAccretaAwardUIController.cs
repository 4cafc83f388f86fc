using UnityEngine;

/// <summary>
/// The panel that shows the result of a soul accreta; the accreta screen opens it.
/// </summary>
public class GhostAccretaAwardUIController : MonoBehaviour
{
}
