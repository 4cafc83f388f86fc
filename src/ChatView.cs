using UnityEngine;

public class ChatView : MonoBehaviour
{
    /// <summary>
    /// Texts of the chat view; each value is the Texts table row id in its name.
    /// </summary>
    public enum ECharText
    {
        E_CT_13000 = 13000
    }
}
