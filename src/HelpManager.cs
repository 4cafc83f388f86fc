/*
 * Loads the help sheet into HelpInfo records grouped by HelpType 1 to 10, parsing comma-separated
 * award types and star counts, and serves each group's list to the help UI. A static map turns
 * level names stored in MethodName into client states for level loading. Init is guarded so each
 * instance reads the sheet once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HelpInfo
{
    public int ID;
    public string Name;
    public string MethodName;
    public HelpType Type;
    public string Icon;
    public int Lv;
    public int ReqMission;
    public int ShowBtn;
    public HelpActionType ActionType;
    public string Desc;

    public AwardType[] AwardTypes;
    public int[] StarNums;
}

public class HelpInfoCompare : IComparer<HelpInfo>
{
    /// <summary>
    /// Orders help entries by ascending Lv; equal levels compare as 0, and List.Sort does not keep
    /// a fixed order among them.
    /// </summary>
    int IComparer<HelpInfo>.Compare(HelpInfo hi1,HelpInfo hi2)
    {
        if (hi1.Lv > hi2.Lv)
        {
            return 1;
        }
        else if (hi1.Lv < hi2.Lv)
        {
            return -1;
        }
        return 0;
    }
}

public class HelpManager : Singleton<HelpManager>
{
    public static Dictionary<string, EClientState> StrLevelToEClientStateMap;

    private bool IsLoaded;
    private Dictionary<HelpType, List<HelpInfo>> HelpInfoListMap;

    /// <summary>
    /// Pre-creates an empty list for each HelpType from 1 to 10, so Init can index the map
    /// directly.
    /// </summary>
    public HelpManager()
    {
        HelpInfoListMap = new Dictionary<HelpType, List<HelpInfo>>();
       
        // 1 ~ 10
        for (int i = 1; i < 11; i++)
        {
            List<HelpInfo> HI_List = new List<HelpInfo>();
            HelpInfoListMap.Add((HelpType)i, HI_List);
        }
    }

    static HelpManager()
    {
        Dictionary<string, EClientState> StrLEDict = new Dictionary<string, EClientState>();
        StrLEDict.Add("PVEMore", EClientState.E_CS_PVEMore);
        StrLEDict.Add("Star", EClientState.E_CS_Star);
        StrLEDict.Add("Angel", EClientState.E_CS_Angel);
        StrLEDict.Add("Ghost", EClientState.E_CS_Ghost);
        StrLEDict.Add("RuneScene", EClientState.E_CS_Rune);
        StrLEDict.Add("TowerScene", EClientState.E_CS_Tower);
        StrLEDict.Add("GangScene", EClientState.E_CS_GangScene);
        StrLEDict.Add("StoreHouse", EClientState.E_CS_StoreHouse);
        StrLEDict.Add("PVPUI", EClientState.E_CS_PVPUI);
        // GangBattle and GangScene both map to the same client state.
        StrLEDict.Add("GangBattle", EClientState.E_CS_GangScene);
        StrLEDict.Add("GodWeapon", EClientState.E_CS_GodWeapon);
        StrLEDict.Add("ChallengeQuest", EClientState.E_CS_ChallengeQuest);
        StrLEDict.Add("Crystal", EClientState.E_CS_Crystal);
        StrLEDict.Add("Pet", EClientState.E_CS_Pet);
      
        HelpManager.StrLevelToEClientStateMap = StrLEDict;
    }

    public Dictionary<HelpType, List<HelpInfo>> GetHelpInfoListMap()
    {
        return this.HelpInfoListMap;
    }
    ~HelpManager()
    {
        HelpInfoListMap = null;
        IsLoaded = false;
    }
    /// <summary>
    /// A second call returns at once. Every row's Type must be 1 to 10, because indexing the map
    /// with any other type throws KeyNotFoundException.
    /// </summary>
    public void Init()
    {
        if (IsLoaded) return;

        int Count = CDataMgr.Help.GetRecordCount();
        for (int i = 0; i < Count; ++i)
        {
            WDBSheetLine HelpLine = CDataMgr.Help.GetDataByNumber(i);

            if (HelpLine != null)
            {
                HelpInfo hi = new HelpInfo();
                hi.ID = (int)HelpLine.GetData(WDB_Help.ID);
                hi.Name = (string)HelpLine.GetData(WDB_Help.Name);
                hi.MethodName = (string)HelpLine.GetData(WDB_Help.Method);
                hi.Type = (HelpType)((int)HelpLine.GetData(WDB_Help.Type));
                hi.Lv = (int)HelpLine.GetData(WDB_Help.Lv);
                // ReqMission is stored as text and converted here; -1 is the value that means no
                // required quest.
                hi.ReqMission = Convert.ToInt32((string)HelpLine.GetData(WDB_Help.ReqMission));
                hi.Icon = (string)HelpLine.GetData(WDB_Help.Icon);
                // ReqParam2 becomes the ShowBtn flag and ReqParam3 becomes the action type.
                hi.ShowBtn = (int)HelpLine.GetData(WDB_Help.ReqParam2);
                hi.ActionType = (HelpActionType)(int)(HelpLine.GetData(WDB_Help.ReqParam3));
                hi.Desc = (string)HelpLine.GetData(WDB_Help.Desc);

                hi.AwardTypes = ProcessAwardType((string)HelpLine.GetData(WDB_Help.AwardTypes));
                hi.StarNums = ProcessStarNumbers((string)HelpLine.GetData(WDB_Help.AwardStars));

                HelpInfoListMap[hi.Type].Add(hi);
            }
        }

        IsLoaded = true;
    }

    private AwardType[] ProcessAwardType(string strAwards)
    {
        // "-1" marks no awards and yields null, which makes the cell skip its award rows.
        if (strAwards == "-1")
        {
            return null;
        }
        string[] spStrAward = strAwards.Split(',');

        AwardType[] award = new AwardType[spStrAward.Length];
        for (int i = 0; i < spStrAward.Length; i++)
        {
            award[i] = (AwardType)Convert.ToInt32(spStrAward[i]);
        }
        return award;
    }

    private int[] ProcessStarNumbers(string strStars)
    {
        if (strStars == "-1")
        {
            return null;
        }
        string[] spStrStar = strStars.Split(',');
        int[] stars = new int[spStrStar.Length];
        for (int i = 0; i < spStrStar.Length; i++)
        {
            // An empty element, such as the one after a trailing comma, stays 0 and stops parsing;
            // "2,3," gives [2,3,0].
            if (spStrStar[i] == "")
            {
                stars[i] = 0;
                break;
            }
            stars[i] = Convert.ToInt32(spStrStar[i]);
            // Values outside 1 to 3 are kept but logged as a config warning.
            if (stars[i] < 1 || stars[i] > 3)
                Debug.LogWarning("ProcessStarNumbers:Wrong Award Star Number Config");
        }
        return stars;
    }

    /// <summary>
    /// 节点按等级升序排序
    /// </summary>
    private void SortHelpInfoListByLV()
    {
        HelpInfoCompare HIC = new HelpInfoCompare();
        foreach (List<HelpInfo> hiList in this.HelpInfoListMap.Values)
        {
            hiList.Sort(HIC);
        }
    }

    /// <summary>
    /// 获得所需节点列表
    /// </summary>
    /// <param name="HT">HelpType</param>
    /// <returns></returns>
    public List<HelpInfo> GetHelpInfoList(HelpType HT)
    {
        List<HelpInfo> HIList = null;
        // Types outside the ten pre-created keys log an error and return null.
        if (!this.HelpInfoListMap.TryGetValue(HT, out HIList))
        {
            Debug.LogError("Unknown HelpType " + HT);
            return null;
        }
        return HIList;
    }
}
