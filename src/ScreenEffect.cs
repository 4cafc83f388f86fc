using UnityEngine;

/// <summary>
/// The full-screen effect component of the 2D camera; the hall switches it off.
/// </summary>
public class ScreenEffect : MonoBehaviour
{
}
