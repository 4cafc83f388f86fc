/*
 * Each time the help panel is enabled, its label is filled from the GvgIntroduce table entry at 3,
 * 1.
 */
using UnityEngine;

public class HelpRuleController : MonoBehaviour
{
    public UILabel m_content;

    void OnEnable()
    {
        m_content.text = CDataMgr.GvgIntroduce.GetData<string>(3, 1);
    }
}
