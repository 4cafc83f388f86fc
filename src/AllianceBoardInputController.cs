/*
 * Forwards NGUI select-focus changes to the assigned target by sending it a ModifyCallBoard
 * message carrying the focus flag. Nothing happens when no target is set or no receiver exists.
 */
using UnityEngine;

public class AllianceBoardInputController : MonoBehaviour {

    public UnityEngine.GameObject m_target;

    private string m_modifyFunc = "ModifyCallBoard";
    void OnSelect(bool focus)
    {
        if (m_target != null)
        {
            // DontRequireReceiver keeps a target without a ModifyCallBoard method from raising an
            // error.
            m_target.SendMessage(m_modifyFunc, focus, SendMessageOptions.DontRequireReceiver);
        }
    }
}
