using UnityEngine;

/// <summary>
/// The chat window of the battle screen, switched off while fighting.
/// </summary>
public class ChatWindow : MonoBehaviour
{
}
