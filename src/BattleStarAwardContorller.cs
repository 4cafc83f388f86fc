/*
 * Shows the star reward of one battle and asks the server to grant it. Init reads up to eight
 * reward slots from the battle award table into AwardList, writes them into AwardLable, and keeps
 * the map and full-star flag for the button handler. The button handler either shows a tip or
 * sends C2S_SCENE_BATTLE_AWARD. When the client raises BattleStarAward, the panel shows a notice,
 * tells the battle map through SendMessage and deactivates itself, and OnDisable then destroys it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using net_protocol;

public class BattleStarAwardContorller : MonoBehaviour {

    /// <summary>
    /// bfull decides whether the claim button may send a request; the label is filled only when the
    /// award table exists.
    /// </summary>
    public void Init(int idx, GameBattleMap battleMap, bool bfull)
    {
        mCurrentBattleID = idx;
        mBattleMap = battleMap;
        mbFullStar = bfull;
        if (ReadWDBAward(mCurrentBattleID) == true)
        {
            GetStarAward();
        }
    }

    void Start()
    {
        Singleton<Client>.Instance.BattleStarAward += OnBattleStarAward;
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.BattleStarAward -= OnBattleStarAward;
        // Deactivating the panel after a reward also destroys it, so BattleUI.ShowStarAward
        // creates a fresh panel for each press.
        Destroy(gameObject);
    }

    private void OnBattleStarAward(int battleId, List<PBAward> awardList)
    {
        Client.DoTishiCentre(0, CDataMgr.GetText((int)EClientText.E_CT_7043),(int)GTextLevel.Middle);
        // DontRequireReceiver keeps a missing GetedStarAward method on the map from raising an
        // error; awardList is not used here.
        mBattleMap.SendMessage("GetedStarAward", battleId, SendMessageOptions.DontRequireReceiver);
        gameObject.SetActive(false);
    }

    private void SendMsgToServer(int CurrentBattleIdx)
    {
        PBInt msg = new PBInt();
        msg.int_value = CurrentBattleIdx;
        Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_SCENE_BATTLE_AWARD, msg);
    }

    /// <summary>
    /// Sends the request only with all stars and no claim recorded by the map; otherwise it shows
    /// tip E_CT_7031 when already claimed or E_CT_7032 when stars are missing.
    /// </summary>
    private void OnGetAwardBtn()
    {
        if (mbFullStar)
        {
            if (mBattleMap.ReadClientRoleBattleAwardInfo(mCurrentBattleID))
            {
                Client.DoTishiCentre(0, CDataMgr.GetText((int)EClientText.E_CT_7031), (int)GTextLevel.Tip);
            }
            else
            {
                SendMsgToServer(mCurrentBattleID);
            }
        }
        else
        {
            Client.DoTishiCentre(0, CDataMgr.GetText((int)EClientText.E_CT_7032), (int)GTextLevel.Tip);
        }
    }

    /// <summary>
    /// Builds one line per award. Type 3 reads StrValue as an item id and shows that item's name
    /// with IntValue, e.g. StrValue "1001" with IntValue 2 gives "&lt;name&gt;  +2". Other types
    /// show their label from GetAwardTypeStr followed by StrValue. A non-numeric StrValue on a type
    /// 3 entry makes Int32.Parse throw.
    /// </summary>
    private void GetStarAward()
    {
        string starAwardList = string.Empty;
        foreach (Award awardItem in AwardList)
        {
            if (awardItem.Type == 3)
            {
                starAwardList += CDataMgr.Item.GetData(Int32.Parse(awardItem.StrValue), CItemTableField.ItemName) + "  +" + awardItem.IntValue.ToString() + "\n";
            }
            else
            {
                starAwardList += this.GetAwardTypeStr(awardItem.Type) + "  +" + awardItem.StrValue + "\n";
            }
        }
        AwardLable.text = starAwardList;
    }

    /// <summary>
    /// Reads slots 1 to 8 of row idx from columns BType_n, B_n_1 and B_n_2, skipping any slot whose
    /// type is -1. Returns true whenever the table exists, even if no slot was added.
    /// </summary>
    private bool ReadWDBAward(int idx)
    {
        int battleMaxNum = 8;

        WDBData wdbData = CDataMgr.BattleAward;
        if (wdbData != null)
        {
            Award award = new Award();
            for (int i = 0; i < battleMaxNum; i++)
            {
                award.Type = wdbData.GetData<int>(idx, string.Format("BType_{0:d}", i + 1));
                award.StrValue = wdbData.GetData<string>(idx, string.Format("B_{0:d}_1", i + 1));
                award.IntValue = wdbData.GetData<int>(idx, string.Format("B_{0:d}_2", i + 1));
                if (award.Type != -1)
                {
                    // Award is a struct, so Add stores a copy and reusing one variable for every
                    // slot keeps the entries separate.
                    AwardList.Add(award);
                }
            }
            return true;
        }
        return false;
    }

    private string GetAwardTypeStr(int tp)
    {
        switch (tp)
        {
            case 1:
                return CDataMgr.GetText((int)EClientText.E_CT_3003);
            case 2:
                return CDataMgr.GetText((int)EClientText.E_CT_3004);
            case 3:
                return CDataMgr.GetText((int)EClientText.E_CT_7033);
            case 4:
                return CDataMgr.GetText((int)EClientText.E_CT_3005);
            case 5:
                return CDataMgr.GetText((int)EClientText.E_CT_7042);
            case 6:
                return CDataMgr.GetText((int)EClientText.E_CT_7006);
            case 7:
                return CDataMgr.GetText((int)EClientText.E_CT_6005);
            case 8:
                return CDataMgr.GetText((int)EClientText.E_CT_43);
            default:
                // Unknown types get an empty label, so their line starts with "  +".
                return string.Empty;
        }

    }

    public struct Award
    {
        public int Type;
        public string StrValue;
        public int IntValue;
    }

    private int mCurrentBattleID;
    private GameBattleMap mBattleMap;
    private bool mbFullStar;

    public UILabel AwardLable;
    public List<Award> AwardList = new List<Award>();
}
