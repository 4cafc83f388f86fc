using UnityEngine;

/// <summary>
/// The script of the "PVEMove" object of the multi-player PVE scenes, found by Client.CPveMore.
/// </summary>
public class PVEMoreControl : MonoBehaviour
{
}
