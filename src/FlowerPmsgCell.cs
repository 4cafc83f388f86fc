using UnityEngine;

/// <summary>
/// One line of the flowers received: what was given and how long ago.
/// </summary>
public class FlowerPmsgCell : MonoBehaviour
{
    public UILabel m_MsgLabel;
    public UILabel m_TimeLabel;

    public void SetData(string msg, string time)
    {
        m_MsgLabel.text = msg;
        m_TimeLabel.text = time;
    }
}
