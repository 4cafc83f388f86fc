/*
 * Shows the result for a supported union and lets the player claim its reward. SetData fills the
 * labels, enables the OK button only on a win and remembers the reward type. OnOKBtn sends that
 * type to the server. The GetSupportAward reply, received only while the panel is enabled, closes
 * the panel and shows a notice when the reply is 1.
 */
using UnityEngine;
using net_protocol;

public class GvgSupportAwardUI : MonoBehaviour
{
    /// <summary>
    /// 支持公会名字
    /// </summary>
    public UILabel Lbl_UnionName;
    /// <summary>
    /// 支持结果
    /// </summary>
    public UILabel Lbl_Resoult;
    /// <summary>
    /// 纷争之路收益
    /// </summary>
    public UILabel Lbl_InCome;
    /// <summary>
    /// 确定按钮
    /// </summary>
    public UIImageButton CheckBtn;
    /// <summary>
    /// 收益信息
    /// </summary>
    public UILabel Lbl_Info;
    /// <summary>
    /// 奖励type
    /// </summary>
    int supportType;

    void OnEnable()
	{
        Client.GVGMgr.GetSupportAward += OnGetSupportAward;
	}

	void OnDisable()
    {
        Client.GVGMgr.GetSupportAward -= OnGetSupportAward;
    }

    void OnGetSupportAward(int data)
    {
        if (data == 1)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7087), 1);
        }
        // The panel is hidden whatever the reply value.
        gameObject.SetActive(false);
    }

    public void SetData(string name,bool bWin,int getNum,int type)
    {
        Lbl_UnionName.text = name;
        //确定此按钮是否可点击
        CheckBtn.enable = bWin;
        Lbl_Resoult.text = bWin ? CDataMgr.GetText(10205) : CDataMgr.GetText(10206);
        // Type 1 and every other type use different income and info texts, while the amount is
        // formatted the same way.
        if (type == 1)
        {
            Lbl_InCome.text = string.Format("{0} +{1}",CDataMgr.GetText(EClientText.E_CT_3004),getNum);
            Lbl_Info.text = CDataMgr.GetText(EClientText.E_CT_7389);
        }
        else
        {
            Lbl_InCome.text = string.Format("{0} +{1}", CDataMgr.GetText(EClientText.E_CT_7344), getNum);
            Lbl_Info.text = CDataMgr.GetText(EClientText.E_CT_3364);
        }
        supportType = type;
    }

    void OnOKBtn()
    {
        // Does nothing when the button was disabled by a lost result.
        if(CheckBtn.enable)
        {
            //领取支持奖励
            PBInt data = new PBInt();
            data.int_value = supportType;
            Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_KING_UNION_SUPPORT_RECEIVE, data);
        }
    }
}
