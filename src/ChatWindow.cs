using UnityEngine;

/// <summary>
/// The chat window on the hall object, which the hall (GameHall) switches off when it starts.
/// </summary>
public class ChatWindow : MonoBehaviour
{
}
