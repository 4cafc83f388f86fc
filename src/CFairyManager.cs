/*
 * Keeps the client-side state of the player's fairies. FairyManager.Init builds one CFairy per
 * server PBSprite and keys it by bag id. The Set and Handle methods later apply server updates to
 * the fairy found by that bag id and skip bag ids they don't know. Each CFairy fills its static
 * data from the Numen table in LoadConfigInfo and picks a quality band from the GodNumen table
 * whenever its saved training values change. RefreshFairyAvatar downloads the battle fairy's
 * animation asset, and its callback then plays that clip on a GameObject.
 */
using UnityEngine;
using net_protocol;
using EasyMotion2D;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Xml.Serialization;

/// <summary>
/// One owned fairy: values from the server message plus static data looked up in the Numen table by
/// species id.
/// </summary>
public class CFairy
{

    /// <summary>
    /// Config is loaded first, from the species id. The trained attributes are copied next, and the
    /// quality band is chosen from the sum of strength, intelligence and stunt; grow is not part of
    /// that sum.
    /// </summary>
    public CFairy(PBSprite sp)
    {
        m_iID = sp.sprite_id;
        LoadConfigInfo(m_iID);
        m_iBag = sp.bag;
        // Exp arrives as a 32-bit int and is stored as Int64.
        m_iExp = sp.exp;
        // HungerDegree is filled from the message's experience field, while Exp comes from its exp
        // field.
        m_HungerDegree = sp.experience;
        m_iLevel = sp.level;
        m_iSelected = sp.selected;
        m_AdvPro = sp.advance_probability;

        TrainingAttr.Grow = sp.trainingValue.grow;
        TrainingAttr.Strength = sp.trainingValue.attr0;
        TrainingAttr.Intelligence = sp.trainingValue.attr1;
        TrainingAttr.Stunt = sp.trainingValue.attr2;

        SetFairyQuality(TrainingAttr.Stunt + TrainingAttr.Strength + TrainingAttr.Intelligence);
    }

    public static int MAX_MATERIALCOUNT = 5;
    public static readonly int MinLevelID = 1;
    private int m_iID; //精灵种类号
    public int ID { get { return m_iID; } set { m_iID = value; } }
    private Int32 m_iBag;
    public Int32 BagID { get { return m_iBag; } }
    private string m_strName; ////精灵名字
    public string Name { get { return m_strName; } }
    private string m_strNextType;//下一个
    public string NextType { get { return m_strNextType; } set { m_strNextType = value; } }
    private string m_strType;////精灵类型
    public string Type { get { return m_strType; } }
    private Int32 m_iLevel;////精灵级别
    public Int32 Level { get { return m_iLevel; } }
    private Int64 m_iExp; ////经验
    public Int64 Exp { get { return m_iExp; } set { m_iExp = value; } }
    private Int32 m_iSelected;
    public Int32 Selected { get { return m_iSelected; } }
    private Int32 m_iMaterialCount; //吸取的材料数
    public Int32 MaterialCount { get { return m_iMaterialCount; } }
    public ArrayList MaterialArray = new ArrayList();// 吸取材料队列
    private Int32 m_iQuality; //品质
    public Int32 Quality { get { return m_iQuality; } set { m_iQuality = value; } }
    public STR_FairyTraining TrainingAttr = new STR_FairyTraining(); //训练后的属性
    /// <summary>
    /// Holds a training result that has not been saved. SetTrainingValue writes here when
    /// isSaveResp is false, and SetFairyQuality reads only TrainingAttr, never these values.
    /// </summary>
    public STR_FairyTraining CultivateTrainingAttr = new STR_FairyTraining();
    private int m_iNextLevelPullulate_Max; //下一等级初始值
    public int NextLevelPullulate_Max { get { return m_iNextLevelPullulate_Max; } set { m_iNextLevelPullulate_Max = value; } }
    private Int32 m_iNextLevelRise_Max; //下一等级最大培养值
    public Int32 NextLevelRise_Max { get { return m_iNextLevelRise_Max; } set { m_iNextLevelRise_Max = value; } }
    public string m_HeadIcon;// 头像图片
    public string HeadIcon { get { return m_HeadIcon; } set { m_HeadIcon = value; } }
    public int m_LevelLimit; //级别限制
    public int LevelLimit { get { return m_LevelLimit; } set { m_LevelLimit = value; } }
    public int m_AdvPro; //当前进阶概率
    public int AdvPro { get { return m_AdvPro; } set { m_AdvPro = value; } }
    private long m_HungerDegree;//饥饿度
    public long HungerDegree { get { return m_HungerDegree; } set { m_HungerDegree = value; } }
    private long m_NeedFoodForNextLV;//升级经验值
    public long NeedFoodForNextLV { get { return m_NeedFoodForNextLV; } }
    private int m_NeedLevelForNextStirps;//进阶等级要求
    public int NeedLevelForNextStirps { get { return m_NeedLevelForNextStirps; } set { m_NeedLevelForNextStirps = value; } }
    private int m_LevelUpProbability;//升级概率
    public int LevelUpProbability { get { return m_LevelUpProbability; } set { m_LevelUpProbability = value; } }
    private string m_AnimationPath;//人物动画路径
    public string AnimationPath { get { return m_AnimationPath; } set { m_AnimationPath = value; } }
    private string m_Stirps;//精灵种族
    public string Stirps { get { return m_Stirps; } }
    private int mRiseMax;
    public int RiseMax { get { return mRiseMax; } }

    /// <summary>
    /// isSaveResp chooses the target: true overwrites the saved TrainingAttr, false fills the
    /// CultivateTrainingAttr preview.
    /// </summary>
    public void SetTrainingValue(PBSpriteTrainingValue TrainingValue, bool isSaveResp)
    {
        if (isSaveResp)
        {
            TrainingAttr.Grow = TrainingValue.grow;
            TrainingAttr.Strength = TrainingValue.attr0;
            TrainingAttr.Intelligence = TrainingValue.attr1;
            TrainingAttr.Stunt = TrainingValue.attr2;
        }
        else
        {
            CultivateTrainingAttr.Grow = TrainingValue.grow;
            CultivateTrainingAttr.Strength = TrainingValue.attr0;
            CultivateTrainingAttr.Intelligence = TrainingValue.attr1;
            CultivateTrainingAttr.Stunt = TrainingValue.attr2;
        }
        // Quality is recomputed from TrainingAttr in both branches, so a preview (false) leaves
        // the band based on the saved values.
        SetFairyQuality(TrainingAttr.Stunt + TrainingAttr.Strength + TrainingAttr.Intelligence);
    }
    /// <summary>
    /// Scans the GodNumen rows in table order for a [MinNum, MaxNum] range that holds the total.
    /// Example: a total of 150 matches a row with 100..199. If no row matches, the four quality
    /// fields keep their previous values.
    /// </summary>
    private void SetFairyQuality(int totlePro)
    {
        int count = CDataMgr.GodNumen.GetRecordCount();
        for (int i = 0; i < count; ++i)
        {
            WDBSheetLine data = CDataMgr.GodNumen.GetDataByNumber(i);
            // Both bounds are inclusive, and rows that come back null are skipped.
            if (data != null
                && totlePro >= data.GetData<int>(WDB_GodNumen.MinNum)
                && totlePro <= data.GetData<int>(WDB_GodNumen.MaxNum))
            {
                TrainingAttr.FairyQuality = data.GetData<int>(WDB_GodNumen.Quality1);
                TrainingAttr.FairyQualityColor = data.GetData<string>(WDB_GodNumen.Quality);
                TrainingAttr.FairyQualityPercent = data.GetData<int>(WDB_GodNumen.Percent);
                TrainingAttr.FairyExpend = data.GetData<int>(WDB_GodNumen.Expend);
                // The first matching row wins, even if a later row's range overlaps it.
                break;
            }
        }
    }
    public void ReLoadConfigInfoForStirps(int spriteid)
    {
        LoadConfigInfo(spriteid);
    }
    /// <summary>
    /// -1 gives an empty string; any other value picks a text id counting from 6111, so stirps 3
    /// reads text 6113.
    /// </summary>
    private string TransStirpsString(int stirps)
    {
        if (stirps == -1)
            return string.Empty;
        return CDataMgr.GetText(6111 + (stirps - 1));
    }

    /// <summary>
    /// If the species id has no Numen row, every field keeps its earlier value. Because of this,
    /// ReLoadConfigInfoForStirps can run on an existing fairy without clearing anything.
    /// </summary>
    public void LoadConfigInfo(int spriteid)
    {
        WDBSheetLine numen = CDataMgr.Numen.GetData(spriteid);
        if (numen != null)
        {
            m_strName = (string)numen.GetData(CNumenTableField.FairyName);
            m_strType = (string)numen.GetData(CNumenTableField.FairyDescription);
            m_iQuality = (int)numen.GetData(CNumenTableField.FairyQuality);
            m_LevelLimit = (int)numen.GetData(CNumenTableField.FairyLevel);
            // LevelLimit and NeedLevelForNextStirps are both read from the same FairyLevel column.
            m_NeedLevelForNextStirps = (int)numen.GetData(CNumenTableField.FairyLevel);
            m_LevelUpProbability = (int)numen.GetData(CNumenTableField.LevelUpProbability);
            m_NeedFoodForNextLV = (int)numen.GetData(CNumenTableField.FairyNeedFoodForNextLV);
            m_AnimationPath = (string)numen.GetData(CNumenTableField.FairyAnimation);
            m_Stirps = (string)numen.GetData(CNumenTableField.Tribe);
            mRiseMax = (int)numen.GetData(CNumenTableField.FairyRise_Max);
            // The FairyNext column holds the species id of the next stage, and that row supplies
            // the next-stage description and its limits.
            WDBSheetLine next = CDataMgr.Numen.GetData((int)numen.GetData(CNumenTableField.FairyNext));
            // With no next row, the three next-stage fields stay as they were.
            if (next != null)
            {
                m_strNextType = (string)next.GetData(CNumenTableField.FairyDescription);
                m_iNextLevelPullulate_Max = (int)next.GetData(CNumenTableField.FairyPullulate_Max);
                m_iNextLevelRise_Max = (int)next.GetData(CNumenTableField.FairyRise_Max);
            }
        }
    }
    /// <summary>
    /// Download callback; obj is the list that RefreshFairyAvatar built: the GameObject at index 0
    /// and the CFairy at index 1.
    /// </summary>
    static void RefreshFairyAvatarCallBack(object obj)
    {
        List<object> list = obj as List<object>;
        GameObject avatargo = list[0] as GameObject;
        if (avatargo == null)
        {
            return;
        }

        // The object is switched on for a moment, because GetComponentInChildren without
        // includeInactive skips inactive GameObjects.
        bool tempactive = avatargo.active;
        avatargo.SetActive(true);
        SpriteAnimation animation = avatargo.GetComponentInChildren<SpriteAnimation>();
        if (animation == null)
        {
            Debug.Log("SpriteAnimation == null");
            return;
        }

        CFairy fairy = list[1] as CFairy;
        // The asset path is built the same way as the URL that was downloaded, so the bundle load
        // finds the resource that was just fetched.
        string clipName = "Assets/Resources/" + fairy.AnimationPath + ".asset";

        SpriteAnimationClip clip = Singleton<Client>.Instance.BundleManager.LoadBundleResource(clipName, string.Empty, true, typeof(UnityEngine.Object)) as SpriteAnimationClip;
        if (clip == null)
        {
            Debug.Log("clip == null " + fairy.AnimationPath);
            return;
        }
        // Stops whatever is playing, adds the clip, then plays it by the clip's own name.
        animation.Stop();
        animation.AddClip(clip);
        animation.Play(clip.name);

        // Puts back the active state the object had before.
        avatargo.SetActive(tempactive);
    }
    /// <summary>
    /// Works only on the battle fairy from Client.FairyMgr.GetFairy(). The clip is applied later,
    /// in RefreshFairyAvatarCallBack, once the bundle and its dependencies have downloaded.
    /// </summary>
    public static void RefreshFairyAvatar(GameObject avatargo)
    {

        if (avatargo == null)
        {
            return;
        }

        CFairy fairy = Client.FairyMgr.GetFairy();
        if (fairy == null)
        {
            return;
        }
        List<string> urllist = new List<string>();
        urllist.Add("Assets/Resources/" + fairy.AnimationPath + ".asset");

        List<object> list = new List<object>();
        list.Add(avatargo);
        list.Add(fairy);
        Singleton<Client>.Instance.BundleManager.DownLoadBundlesAndDependency(urllist, new BundleManager.DownLoadCallBack(RefreshFairyAvatarCallBack), list);
    }

}

/// <summary>
/// Sorts CFairy items by BagID, smallest first. Each item must be a CFairy, or the cast throws.
/// </summary>
public class FairyDataCompare : IComparer
{
    public FairyDataCompare() { }

    int IComparer.Compare(object x, object y)
    {
        int xid = ((CFairy)x).BagID;
        int yid = ((CFairy)y).BagID;
        if (xid > yid)
            return 1;
        else if (xid < yid)
            return -1;
        else
            return 0;
    }
}

/// <summary>
/// Compares boxed species ids. Client.FairyMgr.DisplaySpriteID sorts ahead of every other id, and
/// the rest follow in descending order. Example: with display id 5, the ids 3, 5, 8 sort as 5, 8,
/// 3.
/// </summary>
public class FairyCompare : IComparer
{
    public FairyCompare() { }

    int IComparer.Compare(object xFairy, object yFairy)
    {
        int xid = (int)xFairy;
        int yid = (int)yFairy;
        if (xid == Client.FairyMgr.DisplaySpriteID && xid != yid)
            return -1;
        else if (yid == Client.FairyMgr.DisplaySpriteID && xid != yid)
            return 1;
        else if (xid > yid)
            return -1;
        else if (xid < yid)
            return 1;
        else
            return 0;
    }
}

/// <summary>
/// Holds the fairies by bag id and routes server updates to them.
/// </summary>
public class FairyManager
{
    /// <summary>
    /// Key is the server bag id, not the species id.
    /// </summary>
    private Dictionary<int, CFairy> m_Fairys = new Dictionary<int, CFairy>();
    public ArrayList OpenFairy = new ArrayList(); //当前玩家拥有的精灵队列

    private int m_iID; //精灵种类号,实际是数据库里的ID.注意不是精灵编号.
    /// <summary>
    /// The bag id that GetFairy() without arguments returns; Init leaves it at the bag of the last
    /// sprite in its list.
    /// </summary>
    private int m_BagID; // 服务器给的背包ID

    /// <summary>
    /// Read by FairyCompare to put this species id first.
    /// </summary>
    public int DisplaySpriteID; //显示精灵的Index

    private List<int> fairyList;
    private int selectFairy; //背包中当前选中的精灵index
    private ArrayList m_ColorList = new ArrayList();
    public List<int> FairyList { get { return fairyList; } set { fairyList = value; } }

    public int SelectFairy { get { return selectFairy; } set { selectFairy = value; } }

    /// <summary>
    /// Five colors, indexed by bag id 0 to 4.
    /// </summary>
    public FairyManager()
    {
        m_ColorList.Add(new Color(247f / 255f, 249 / 255f, 255 / 255f, 1));
        m_ColorList.Add(new Color(120 / 255f, 136 / 255f, 255 / 255f, 1));
        m_ColorList.Add(new Color(231f / 255f, 154 / 255f, 255 / 255f, 1));
        m_ColorList.Add(new Color(255 / 255f, 230 / 255f, 120 / 255f, 1));
        m_ColorList.Add(new Color(172 / 255f, 255 / 255f, 163 / 255f, 1));
    }

    /// <summary>
    /// Example: bag 2 returns the third color, while bag 5 or -1 falls back to opaque white.
    /// </summary>
    public Color GetFairyColor(int bagid)
    {
        if (bagid < 0 || bagid >= m_ColorList.Count)
            return new Color(1, 1, 1, 1);
        return (Color)m_ColorList[bagid];
    }

    /// <summary>
    /// Clears and rebuilds the dictionary. Two sprites with the same bag make Dictionary.Add throw
    /// an ArgumentException.
    /// </summary>
    public void Init(List<PBSprite> sprites)
    {
        m_Fairys.Clear();
        foreach (PBSprite sp in sprites)
        {
            // Overwritten on each pass, so the last sprite's bag becomes the battle fairy.
            m_iID = sp.sprite_id;
            m_BagID = sp.bag;
            CFairy fr = new CFairy(sp);
            m_Fairys.Add(fr.BagID, fr);
        }
    }
    /// <summary>
    /// Unlike SetTrainingValue, this copies the values without recomputing the quality band.
    /// </summary>
    public void InitTrainValue(PBSpriteTrainingValue TrainingValue)
    {
        CFairy fairy = GetFairy();
        if (fairy != null)
        {
            fairy.TrainingAttr.Grow = TrainingValue.grow;
            fairy.TrainingAttr.Strength = TrainingValue.attr0;
            fairy.TrainingAttr.Intelligence = TrainingValue.attr1;
            fairy.TrainingAttr.Stunt = TrainingValue.attr2;
        }
    }
    /// <summary>
    /// Each entry is applied by its bag id; unknown bags are skipped.
    /// </summary>
    public void SetExp(List<PBSpriteOneAttr> list)
    {
        foreach (PBSpriteOneAttr sp in list)
        {
            SetExp(sp.bag, sp.value);
        }
    }

    public void SetExp(int bagid, long exp)
    {
        CFairy fairy = GetFairy(bagid);
        if (fairy == null)
            return;

        fairy.Exp = (Int32)exp;
    }
    /// <summary>
    /// 获得出战的精灵信息
    /// </summary>
    /// <returns></returns>
    public CFairy GetFairy()
    {
        // After a non-empty Init, m_BagID is a key in the dictionary, so the indexer finds it.
        if (m_Fairys.Count > 0)
            return m_Fairys[m_BagID];
        else
            return null;
    }

    public CFairy GetFairy(int bagid)
    {
        if (m_Fairys.ContainsKey(bagid))
            return m_Fairys[bagid];
        else
            return null;
    }

    public int GetFairyCount()
    {
        return m_Fairys.Count;
    }
    /// <summary>
    /// 获得精灵，根据背包编号，从大到小排序
    /// </summary>
    /// <returns></returns>
    public ArrayList GetFairyOrdeyByBag()
    {
        // Copies the values into a new list, so sorting it does not touch the dictionary.
        ArrayList _OnSell = new ArrayList();
        Dictionary<int, CFairy>.ValueCollection valueCol = m_Fairys.Values;
        foreach (CFairy b in valueCol)
        {
            _OnSell.Add(b);
        }
        // FairyDataCompare orders by BagID ascending.
        _OnSell.Sort(new FairyDataCompare());
        return _OnSell;
    }
    /// <summary>
    /// Goes through the global Client.FairyMgr rather than this instance and updates only its
    /// battle fairy.
    /// </summary>
    public void SetTrainingValue(PBSpriteTrainingValue TrainingValue, bool isSaveResp)
    {
        CFairy temp = Client.FairyMgr.GetFairy();
        if (temp != null)
        {
            temp.SetTrainingValue(TrainingValue, isSaveResp);
        }
    }
    /// <summary>
    /// Applies a species change: the fairy's config is reloaded from the new id and its hunger
    /// degree is reset to 0.
    /// </summary>
    public void HandleSpriteStirps(int bagid, int spriteid)
    {
        CFairy fairy = GetFairy(bagid);
        if (fairy == null)
        {
            return;
        }
        m_iID = spriteid; // 进阶需要更新m_iID          
        fairy.ReLoadConfigInfoForStirps(spriteid);
        fairy.ID = spriteid;
        fairy.HungerDegree = 0;
    }
    /// <summary>
    /// Replaces the hunger degree with the server's value; it does not add to it.
    /// </summary>
    public void HandleSpriteFeed(int bagid, long hd)
    {
        CFairy fairy = GetFairy(bagid);
        if (fairy == null)
        {
            return;
        }
        fairy.HungerDegree = hd;
    }
    /// <summary>
    /// Updates the species when the advance succeeded. In every case it stores the server's hunger
    /// degree and advance probability.
    /// </summary>
    public void HandleSpriteAdvance(int bagid, int spriteid, long hd, int advance_probability)
    {
        CFairy fairy = GetFairy(bagid);
        if (fairy == null)
        {
            return;
        }

        // A higher species id than the fairy's current one counts as a successful advance. Otherwise
        // a tip shows how much hunger degree was consumed: old value minus new value.
        if (spriteid > fairy.ID)
        {
            m_iID = spriteid;
            fairy.ReLoadConfigInfoForStirps(spriteid);
            fairy.ID = spriteid;
        }
        else
        {
            // Example: hunger 500 before and hd 300 now gives a tip showing 200.
            long dcHungerDegree = fairy.HungerDegree - hd;
            string tip = string.Format(CDataMgr.GetText(6302), dcHungerDegree);
            Client.DoTishiCentre(0, tip, 1);
        }
        // Runs in both branches, so the stored value always matches the server after an attempt.
        fairy.HungerDegree = hd;
        fairy.AdvPro = advance_probability;
    }
    /// <summary>
    /// Changes only the advance probability.
    /// </summary>
    public void HandleSpriteAdvancePro(int bagid, int advance_probability)
    {
        CFairy fairy = GetFairy(bagid);
        if (fairy == null)
        {
            return;
        }
        fairy.AdvPro = advance_probability;
    }
}
