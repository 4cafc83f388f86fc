using System;
using UnityEngine;

/// <summary>
/// One gift of the flower panel: how many flowers, what they cost and the experience they give. A
/// click hands (type, flowers, cost type, cost, experience) to the panel's handler.
/// </summary>
public class FlowerCell : MonoBehaviour
{
    public UITexture m_Icon;
    public UILabel m_NumLabel;
    public UILabel m_CostLabel;
    public UILabel m_ExpLabel;

    private int m_Type;
    private int m_Num;
    private int m_CostType;
    private int m_CostNum;
    private int m_Exp;
    private Action<int, int, int, int, int> m_OnClick;

    /// <summary>
    /// The name of the money a gift costs: 1 blue diamonds, 2 red diamonds.
    /// </summary>
    public static string GetCostStr(int costType)
    {
        switch (costType)
        {
            case 1:
                return CDataMgr.GetText(EClientText.E_CT_7006);
            case 2:
                return CDataMgr.GetText(EClientText.E_CT_3073);
            default:
                return string.Empty;
        }
    }

    public void SetData(int type, int num, int costType, int costNum, int exp, string icon, Action<int, int, int, int, int> onClick)
    {
        m_Type = type;
        m_Num = num;
        m_CostType = costType;
        m_CostNum = costNum;
        m_Exp = exp;
        m_OnClick = onClick;
        if (m_Icon != null)
        {
            m_Icon.material = Singleton<TextureMgr>.Instance.GetMaterial(icon, m_Icon);
        }
        m_NumLabel.text = num.ToString();
        m_CostLabel.text = costNum > 0 ? costNum.ToString() + GetCostStr(costType) : string.Empty;
        m_ExpLabel.text = exp.ToString();
    }

    void OnClick()
    {
        if (m_OnClick != null)
        {
            m_OnClick(m_Type, m_Num, m_CostType, m_CostNum, m_Exp);
        }
    }
}
