/*
 * Fills one member row with the member, server and union names, plus a job title looked up from
 * the KingPowerType value.
 */
using UnityEngine;

public class GvGKingMemberCellController : MonoBehaviour
{
    public UILabel m_memberName;
    public UILabel m_serverName;
    public UILabel m_unionName;
    public UILabel m_jobName;

    public void SetData(string memberName, string serverName, string unionName, int type)
    {
        //名称
        m_memberName.text = memberName;
        //服务器
        m_serverName.text = serverName;
        //公会
        m_unionName.text = unionName;
        //角色
        string jobName = string.Empty;
        // The int is cast to KingPowerType. Each of the six listed types maps to its own client
        // text, and any other value leaves the job label empty.
        switch ((KingPowerType)type)
        {
            case KingPowerType.KPT_King:
                jobName = CDataMgr.GetText(EClientText.E_CT_3285);
                break;
            case KingPowerType.KPT_CrownPrince:
                jobName = CDataMgr.GetText(EClientText.E_CT_3329);
                break;
            case KingPowerType.KPT_Knight:
                jobName = CDataMgr.GetText(EClientText.E_CT_3283);
                break;
            case KingPowerType.KPT_KnightCrownPrince:
                jobName = CDataMgr.GetText(EClientText.E_CT_3330);
                break;
            case KingPowerType.KPT_Challenger:
                jobName = CDataMgr.GetText(EClientText.E_CT_3323);
                break;
            case KingPowerType.KPT_BodyGuard:
                jobName = CDataMgr.GetText(EClientText.E_CT_3358);
                break;
        }
        m_jobName.text = jobName;
    }
}
