/*
 * Shows one seed cell per GvgFood table row and lets the player buy or sow the selected seed.
 * While enabled it listens to two client events: a seed-list message rebuilds the cells, and both
 * that message and a buy result update the cell counts by matching seed ids. A cell's callback
 * stores the selected seed id and count, which the two button handlers check before sending a
 * network message. Sowing also sends FarmId and LandId, so these must be set before the button is
 * pressed.
 */
using UnityEngine;
using net_protocol;
using System;
using System.Collections.Generic;

public class FarmSeedUI : MonoBehaviour 
{
    public GameObject ParentList;

    public int FarmId;

    public int LandId;

    private int mCurSeedCount = 0;

    private List<SeedCell> mSeedList = new List<SeedCell>();
    /// <summary>
    /// -1 means nothing is selected, and both button handlers refuse to send while it is negative;
    /// it is not reset when the cells are rebuilt or the panel is disabled.
    /// </summary>
    private int mCurSelectSeed = -1;

	void OnEnable()
	{
        // Subscribing here and unsubscribing in OnDisable means server messages reach this panel
        // only while it is active.
        Singleton<Client>.Instance.GetFarmSeedsData += OnGetFarmSeedsData;
        Singleton<Client>.Instance.FarmBuySeedsData += OnFarmBuySeedsData;
    }
	
	void OnDisable()
	{
        Singleton<Client>.Instance.GetFarmSeedsData -= OnGetFarmSeedsData;
        Singleton<Client>.Instance.FarmBuySeedsData -= OnFarmBuySeedsData;
        // The cells are removed here and the list is kept, so a later enable and seed message
        // rebuilds them.
        if (mSeedList != null)
        {
            ClearCells();
        }
    }

    private void ClearCells()
    {
        foreach (SeedCell cell in mSeedList)
        {
            if (cell != null)
                Destroy(cell.gameObject);
        }
        mSeedList.Clear();
    }
	
    void CreateUI()
    {
        if (CDataMgr.GvgFood != null)
        {
            for (int row_index = 0; row_index < CDataMgr.GvgFood.GetRecordCount(); row_index++)
            {
                WDBSheetLine line = CDataMgr.GvgFood.GetDataByNumber(row_index);

                if (line != null)
                {
                    System.Int32 iID = line.GetData<int>(WDB_GvgFood.ID);
                    System.String strFoodName = line.GetData<string>(WDB_GvgFood.FoodName);
                    System.Int32 time = line.GetData<int>(WDB_GvgFood.Time);
                    System.Int32 buyKind = line.GetData<int>(WDB_GvgFood.BuyKind);
                    System.Int32 buyCost = line.GetData<int>(WDB_GvgFood.BuyCost);

                    GameObject seedItem = (GameObject)Resources.Load("Prefab/UI/GvG/GvgRes/SeedCell", typeof(GameObject));
                    if (seedItem != null)
                    {
                        GameObject item = NGUITools.AddChild(ParentList, seedItem);
                        item.transform.localScale = Vector3.one;
                        // Cells are spaced 180 apart starting at -270, so rows 0 to 3 sit at -270,
                        // -90, 90 and 270.
                        item.transform.localPosition = new Vector3(-270 + 180 * row_index, 0, 0);
                        SeedCell cell = item.GetComponent<SeedCell>();
                        if (cell != null)
                        {
                            // Each cell starts with a count of 0 until RefreshUI runs, and buyKind
                            // is shifted down by one, so a table value of 1 is passed as 0.
                            cell.SetData(iID, strFoodName, time, 0, buyKind - 1, buyCost, (seedId, seedCount) => 
                            {
                                mCurSelectSeed = seedId;
                                mCurSeedCount = seedCount;
                            });
                            mSeedList.Add(cell);
                        }
                    }
                }
            }
        }
    }

    private void OnGetFarmSeedsData(S2CSeedsList data)
    {
        // Cells are built only when the seed list arrives; each such message replaces the previous
        // set of cells in ParentList and mSeedList.
        ClearCells();
        CreateUI();
        RefreshUI(data);
    }

    private void OnFarmBuySeedsData(S2CSeedsList data)
    {
        RefreshUI(data);
    }

    void RefreshUI(S2CSeedsList data)
    {
        // Each cell takes the count of the first entry with its id; a cell with no matching entry
        // keeps its previous count.
        for (int i = 0; i < mSeedList.Count; i++)
        {
            foreach (PBSeeds seed in data.Seeds)
            {
                if (seed.seedsId == mSeedList[i].SeedId)
                {
                    mSeedList[i].RefreshData(seed.seedsNum);
                    break;
                }
            }
        }
    }

    void OnBuyBtn()
    {
        if (mCurSelectSeed < 0)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7354), 1);
            return;
        }

        PBInt product = new PBInt();
        product.int_value = mCurSelectSeed;

        // Only the seed id is sent; the reply arrives through FarmBuySeedsData and updates the
        // counts.
        Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_FARM_BUY_SEEDS, product);
    }

    void OnSeedBtn()
    {
        if (mCurSelectSeed < 0)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7354), 1);
            return;
        }

        // The cell's current SeedNum replaces the count captured at selection, so counts changed
        // by later messages are used; if no cell matches, the older value stays.
        foreach(SeedCell seed in mSeedList)
        {
            if (seed.SeedId == mCurSelectSeed)
            {
                mCurSeedCount = seed.SeedNum;
            }
        }

        if (mCurSeedCount <= 0)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_7355), 1);
            return;
        }

        C2SFarm farm = new C2SFarm();
        farm.farmId = FarmId;
        farm.landId = LandId;
        farm.seedsId = mCurSelectSeed;

        Client.NetWork.SendNetMessage<C2SFarm>(NetOpcodes_C2SEnum.C2S_FARM_SOW_SEEDS, farm);

        // Hiding the panel runs OnDisable, which unsubscribes the events and destroys the cells.
        gameObject.SetActive(false);
    }
}
