/*
 * Runs the star upgrade panel. It sends level-up requests for the star selected in StarUI and
 * merges the server's upgrade replies into StarMgr's cached lists. It also fills two label groups:
 * the normal per-star view and the Resance view for the star's type. Labels are reached by fixed
 * array indices, so the order of normalLbl and UpgradeLbl is part of the contract. The StarUpgrade
 * event is subscribed only while enabled, and the next button passes through to a callback set
 * from outside.
 */
using System;
using System.Collections;
using UnityEngine;
using net_protocol;

public class StarUpgradeUIController : MonoBehaviour
{
    public UILabel UpZTishiLbl;
    public UIImageButton UpgradeBtn;
    public UIImageButton UpNextBtn;
    public UILabel[] normalLbl;
    public UILabel[] UpgradeLbl;

    public delegate void OnNextBtnClick();

    OnNextBtnClick mCallBack = null;

    public StarUI UI;

    /// <summary>
    /// Forces the panel active and hides each active child, so the first run starts with everything
    /// hidden; SetNomalVisible and SetResanceVisible later reveal their groups.
    /// </summary>
    void Awake()
    {
        if (!gameObject.active)
        {
            gameObject.SetActive(true);
        }
        for (int i = 0; i < gameObject.transform.GetChildCount(); ++i)
        {
            if (gameObject.transform.GetChild(i).gameObject.active)
                gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        // The subscription follows enable and disable, so upgrade replies that arrive while the
        // panel is disabled are not merged here.
        Client.Instance.StarUpgrade += new Client.OnStarUpgrade(OnStarUpgrade);
    }

    void OnDisable()
    {
        Client.Instance.StarUpgrade -= new Client.OnStarUpgrade(OnStarUpgrade);
    }

    void Update()
    {

    }

    public void SetNextBtnHandle(OnNextBtnClick callback)
    {
        mCallBack = callback;
    }

    /// <summary>
    /// Replaces the StarUpgradeList entry with the same star_id, or appends one; index equals Count
    /// only when no entry matched. Then it updates the cached star level.
    /// </summary>
    void OnStarUpgrade(PBStar data)
    {
        int index = 0;
        for (int i = 0; i < Client.StarMgr.StarUpgradeList.Count; ++i)
        {
            if (Client.StarMgr.StarUpgradeList[i].star_id == data.star_id)
            {
                Client.StarMgr.StarUpgradeList[i] = data;
                break;
            }
            ++index;
        }
        if (index == Client.StarMgr.StarUpgradeList.Count)
        {
            Client.StarMgr.StarUpgradeList.Add(data);
        }

        // Walks the first nRecordCount entries of the star list, so that list must hold at least
        // as many entries as the Star table has records.
        int nRecordCount = CDataMgr.Star.GetRecordCount();
        ArrayList list = Client.StarMgr.GetStarList();
        for (int i = 0; i < nRecordCount; ++i)
        {
            Star star = list[i] as Star;
            if ((data != null) && (star.GetNumber() == data.star_id))
            {
                // A reply whose level equals the cached one brings up a centered notice before the
                // level is written.
                if (star.StarLevel == data.level)
                {
                    Client.DoTishiCentre(0, CDataMgr.GetText(7063), 1);
                }
                star.StarLevel = data.level;
                break;
            }
        }
        // The full-upgrade animation plays only when the reply is for the star on display and that
        // star has now reached full level.
        if ((UI.CurAnimpoint == (data.star_id)) && (Client.StarMgr.BeFullLevel(data.star_id)))
            UI.PlayFullUpgradeAnimation(data.star_id);
    }

    /// <summary>
    /// A star at full level gets a notice instead of a request; otherwise the selected star's id is
    /// sent wrapped in a PBInt.
    /// </summary>
    void OnStarUpgradeBtn()
    {
        if (Client.StarMgr.BeFullLevel(UI.CurAnimpoint))
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(7062), 2);
            return;
        }
        PBInt index = new PBInt();
        index.int_value = UI.CurAnimpoint;
        Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_CONSTELLATION_STAR_LEVELUP, index);
    }

    void OnStarNextBtn()
    {
        if (mCallBack != null)
        {
            mCallBack();
        }
    }

    /// <summary>
    /// Shows or hides the normal labels and both buttons; the labels are refilled only when shown,
    /// and showing also turns back on any row an earlier refill had hidden.
    /// </summary>
    public void SetNomalVisible(bool bShow)
    {
        foreach (UILabel lbl in normalLbl)
        {
            lbl.gameObject.SetActive(bShow);
        }
        UpgradeBtn.gameObject.SetActive(bShow);
        UpNextBtn.gameObject.SetActive(bShow);

        if (bShow)
        {
            InitNorLblData();
        }
    }

    /// <summary>
    /// Fills normalLbl slots 0, 3, 5 to 8, 10, 13 and 15 from StarMgr and the Star, StarAward and
    /// PublicEffects tables, so the array needs at least 16 labels. Some slots may be hidden
    /// depending on the data.
    /// </summary>
    void InitNorLblData()
    {
        Star star = Client.StarMgr.GetStar(UI.CurAnimpoint);
        int type = star.GetType();
        normalLbl[15].text = string.Format("{0}", Client.StarMgr.GetStone());
        WDBSheetLine line = CDataMgr.StarAward.GetData(type);
        if (line != null)
        {
            // Type bonus: the attribute name plus the total gained for this star type.
            int func = line.GetData<int>((int)CStarAwardTableField.Attribute);
            string strName = GetFunctionName(func);
            normalLbl[10].text = string.Format("{0}+{1}", strName, Client.StarMgr.GetAllGet(type));
        }
        WDBSheetLine line1 = CDataMgr.Star.GetData(UI.CurAnimpoint);
        if (line1 != null)
        {
            // Level_1 and Level_2 name the star's two attributes; GetAllUpgradeAttr is asked once
            // with true and once with false.
            int function = line1.GetData<int>((int)CStarTableField.Level_1);
            string strCurName = GetFunctionName(function);
            int attr = Client.StarMgr.GetAllUpgradeAttr(type, true);
            normalLbl[7].text = string.Format("{0}+{1}", strCurName, attr);

            function = line1.GetData<int>((int)CStarTableField.Level_2);
            strCurName = GetFunctionName(function);
            attr = Client.StarMgr.GetAllUpgradeAttr(type, false);
            normalLbl[8].text = string.Format("{0}+{1}", strCurName, attr);

            int level = star.StarLevel;
            string strLv1 = string.Format("{0}", level);
            // NGUI color markup: level 3 of 10 shows "[00ff00]3[-]/10" with the current level in
            // green, and at full level the "/10" part is wrapped in yellow too.
            string strLv1Color = string.Format("[{0:s}]{1:s}{2:s}", "00ff00", strLv1, "[-]");
            int LevelLimit = line1.GetData<int>((int)CStarTableField.StarLevel);
            string strLv2 = string.Format("/{0}", LevelLimit);
            if (Client.StarMgr.BeFullLevel(UI.CurAnimpoint))
            {
                string strLv2Color = string.Format("[{0:s}]{1:s}{2:s}", "ffff00", strLv2, "[-]");
                normalLbl[13].text = strLv1Color + strLv2Color;
            }
            else
            {
                normalLbl[13].text = strLv1Color + strLv2;
            }

            // The preview uses the next level, capped at the limit: level 3, limit 10 and
            // Level_1_1 of 5 give 4 × 5 = 20; at level 10 it shows 10 × 5 = 50 in yellow.
            int lvTemp = (level == LevelLimit) ? LevelLimit : level + 1;
            int curAddAttr = lvTemp * line1.GetData<int>((int)CStarTableField.Level_1_1);
            string strCurAdd = GetFunctionName(line1.GetData<int>((int)CStarTableField.Level_1));
            // A negative attribute id hides the row; SetNomalVisible turns it back on before the
            // next refill.
            if (line1.GetData<int>((int)CStarTableField.Level_1) < 0)
            {
                normalLbl[5].gameObject.SetActive(false);
            }
            else
            {
                if (level == LevelLimit)
                {
                    string strTemp = string.Format("{0}+{1}", strCurAdd, curAddAttr);
                    normalLbl[5].text = string.Format("[{0:s}]{1:s}{2:s}", "ffff00", strTemp, "[-]");
                }
                else
                {
                    normalLbl[5].text = string.Format("{0}+{1}", strCurAdd, curAddAttr);
                }
            }

            lvTemp = (level == LevelLimit) ? LevelLimit : level + 1;
            curAddAttr = lvTemp * line1.GetData<int>((int)CStarTableField.Level_2_1);
            strCurAdd = GetFunctionName(line1.GetData<int>((int)CStarTableField.Level_2));
            if (line1.GetData<int>((int)CStarTableField.Level_2) < 0)
            {
                // Without a second attribute, both its preview row and its total row are hidden.
                normalLbl[6].gameObject.SetActive(false);
                normalLbl[8].gameObject.SetActive(false);
            }
            else
            {
                if (level == LevelLimit)
                {
                    string strTemp = string.Format("{0}+{1}", strCurAdd, curAddAttr);
                    normalLbl[6].text = string.Format("[{0:s}]{1:s}{2:s}", "ffff00", strTemp, "[-]");
                }
                else
                {
                    normalLbl[6].text = string.Format("{0}+{1}", strCurAdd, curAddAttr);
                }
            }

            // Success rate in percent: (Pro1 - level × Pro2) / 10000 × 100, floored at Pro3 / 100;
            // Pro1 8000, Pro2 500 and level 4 give 60.
            float rate = (star.GetPro1() - star.StarLevel * star.GetPro2()) / 10000.0f * 100;
            if (rate < (star.GetPro3() / 100))
            {
                rate = (star.GetPro3() / 100);
            }
            string str = string.Format("{0}%", rate);
            // A positive bonus from the upgrade list is added in green; 1500 shows " +15%".
            int nUpInList = Client.StarMgr.GetRateInStarUpgradeList(UI.CurAnimpoint);
            if (nUpInList > 0)
            {
                float rateInList = nUpInList / 10000.0f * 100;
                string strRateInList = string.Format(" +{0}%", rateInList);
                string strTemp = string.Format("[{0:s}]{1:s}{2:s}", "00ff00", strRateInList, "[-]");
                normalLbl[0].text = str + strTemp;
            }
            else
            {
                normalLbl[0].text = str;
            }

            int cordLv = line1.GetData<int>((int)CStarTableField.StarCord);
            normalLbl[3].text = string.Format("{0}", cordLv);

            // At full level, slots 0 to 3 are hidden.
            if (Client.StarMgr.BeFullLevel(UI.CurAnimpoint))
            {
                for (int i = 0; i < 4; ++i)
                    normalLbl[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reads the effect's display name from column 1 of PublicEffects; unknown ids give an empty
    /// string.
    /// </summary>
    string GetFunctionName(int func)
    {
        string strName = string.Empty;
        WDBSheetLine line = CDataMgr.PublicEffects.GetData(func);
        if (line != null)
        {
            strName = line.GetData<string>(1);
        }
        return strName;
    }

    /// <summary>
    /// Shows or hides the UpgradeLbl group, refilling it when shown.
    /// </summary>
    public void SetResanceVisible(bool bShow)
    {
        foreach (UILabel lbl in UpgradeLbl)
        {
            lbl.gameObject.SetActive(bShow);
        }
        if (bShow)
        {
            InitResanceData();
        }
    }

    /// <summary>
    /// Fills UpgradeLbl slots 1, 2 and 4 for the selected star's type. At full upgrade the values
    /// turn yellow, and normal slots 0 to 3 and both buttons are hidden. It reads the StarAward row
    /// without a null check, so a row must exist for the type.
    /// </summary>
    void InitResanceData()
    {
        Star star = Client.StarMgr.GetStar(UI.CurAnimpoint);
        int type = star.GetType();
        bool bFull = Client.StarMgr.BeFullUpgrade(type);
        // Shows the current and maximum upgrade counts with the current one in green, for example
        // "[00ff00]2 [-]/5".
        string strCurUp = string.Format("{0} ", Client.StarMgr.GetCurUpgradeNum(type, true));
        string strNumColor = string.Format("[{0:s}]{1:s}{2:s}", "00ff00", strCurUp, "[-]");
        string strUpMax = string.Format("/{0}", Client.StarMgr.GetCurUpgradeNum(type, false));
        if (bFull)
        {
            string strMaxColor = string.Format("[{0:s}]{1:s}{2:s}", "ffff00", strUpMax, "[-]");
            UpgradeLbl[4].text = strNumColor + strMaxColor;
        }
        else
        {
            UpgradeLbl[4].text = strNumColor + strUpMax;
        }

        WDBSheetLine line = CDataMgr.StarAward.GetData(type);
        int function1 = line.GetData<int>((int)CStarAwardTableField.Attribute1);
        string strUpFunc1 = GetFunctionName(function1);
        int attr1 = line.GetData<int>((int)CStarAwardTableField.Award1);
        if (function1 < 0)
        {
            UpgradeLbl[1].gameObject.SetActive(false);
        }
        else
        {
            if (bFull)
            {
                string strTemp = string.Format("{0}+{1}", strUpFunc1, attr1);
                UpgradeLbl[1].text = string.Format("[{0:s}]{1:s}{2:s}", "ffff00", strTemp, "[-]");
            }
            else
            {
                UpgradeLbl[1].text = string.Format("{0}+{1}", strUpFunc1, attr1);
            }
        }

        int function2 = line.GetData<int>((int)CStarAwardTableField.Attribute2);
        string strUpFunc2 = GetFunctionName(function2);
        int attr2 = line.GetData<int>((int)CStarAwardTableField.Award2);
        if (function2 < 0)
        {
            UpgradeLbl[2].gameObject.SetActive(false);
        }
        else
        {
            if (bFull)
            {
                string strTemp = string.Format("{0}+{1}", strUpFunc2, attr2);
                UpgradeLbl[2].text = string.Format("[{0:s}]{1:s}{2:s}", "ffff00", strTemp, "[-]");
            }
            else
            {
                UpgradeLbl[2].text = string.Format("{0}+{1}", strUpFunc2, attr2);
            }
        }

        if (bFull)
        {
            for (int i = 0; i < 4; ++i)
                normalLbl[i].gameObject.SetActive(false);
            UpgradeBtn.gameObject.SetActive(false);
            UpNextBtn.gameObject.SetActive(false);
        }
    }
}
