/*
 * Shows what the current fairy needs to advance: material cells with owned and needed counts, the
 * stat gains of the next stage, a heart sprite for its quality and the required level. A full
 * Refresh runs on enable and on every sprite update. Item created, changed and deleted events call
 * Refresh(item), which rewrites only the one cell showing that item. The events are subscribed in
 * OnEnable and removed in OnDisable, so the panel reacts only while it is enabled.
 */
using System;
using System.Collections;
using UnityEngine;

public class FairyHeartUI : MonoBehaviour {

    public FairyMaterialItemCellController[] ItemCells;

    /// <summary>
    /// Heart sprite names indexed by quality minus one and filled in Awake; quality 1 selects the
    /// first entry and quality 5 the last.
    /// </summary>
    ArrayList m_QulityName = new ArrayList();
    public UILabel PullulationLabel;
    public UILabel StrengthLabel;
    public UILabel IntellectLabel;
    public UILabel StuntLabel;

    public UISprite Heart_Sprite;
    public UILabel EvolveLabel;

    public UILabel NeedLevelLabel;
    static Color normal_color = new Color(1f,1f,1f,1f);
    static Color red_color = new Color(1f,0f,0f,1f);

    void Awake()
    {
        m_QulityName.Add("eidolonheart_white");
        m_QulityName.Add("eidolonheart_blue");
        m_QulityName.Add("eidolonheart_purple");
        m_QulityName.Add("eidolonheart_gold");
        m_QulityName.Add("eidolonheart_green");
    }

	void OnEnable () 
    {
        Singleton<Client>.Instance.ItemQuantityChanged += OnItemQuantityChanged;
        Singleton<Client>.Instance.ItemCreated += OnItemCreated;
        Singleton<Client>.Instance.ItemDeleted += OnItemDeleted;
        Singleton<Client>.Instance.SpriteUPdate += OnSpriteUPdate;
        Refresh();
	}

    void OnDisable()
    {
        Singleton<Client>.Instance.ItemQuantityChanged -= OnItemQuantityChanged;
        Singleton<Client>.Instance.ItemCreated -= OnItemCreated;
        Singleton<Client>.Instance.ItemDeleted -= OnItemDeleted;
        Singleton<Client>.Instance.SpriteUPdate -= OnSpriteUPdate;
    }

    void OnSpriteUPdate()
    {
        Refresh();
    }

    void OnItemQuantityChanged(CItem item, int change_quantity)
    {
        Refresh(item);
    }

    void OnItemCreated(CItem item)
    {
        Refresh(item);
    }

    void OnItemDeleted(CItem item, int slot)
    {
        Refresh(item);
    }
    public void Refresh(CItem item)
    {
        CFairy hero = Client.FairyMgr.GetFairy();
        if (hero != null)
        {
            // Only the first MaterialCount cells hold materials. The loop stops at the first cell
            // whose ID matches, keeps that cell's stored needed count and re-reads only the bag
            // count.
            for (int i = 0; i < hero.MaterialCount; i++)
            {
                FairyMaterialItemCellController iCell = ItemCells[i];
                if (iCell != null && iCell.GetID() == item.GetID())
                {
                    CItemProto _item = new CItemProto();
                    _item.Init(item.GetID());
                    iCell.ResetData(_item, Client.Inventory.GetBagItemCount(item.GetID()), iCell.GetMaxCount());
                    break;
                }
            }
        }
    }
    public void Refresh()
    {
        // All cells are hidden first, so cells past the fairy's material count stay hidden; a cell
        // is shown again only when its material entry is not null.
        for (int i = 0; i < ItemCells.Length; i++)
        {
            ItemCells[i].gameObject.SetActive(false);
        }
        CFairy hero = Client.FairyMgr.GetFairy();
        if (hero!=null)
        {
            for (int i = 0; i < hero.MaterialCount; i++)
            {
                STR_MaterialDes mInfo = hero.MaterialArray[i] as STR_MaterialDes;
                FairyMaterialItemCellController iCell = ItemCells[i];
                if (mInfo != null && iCell != null)
                {
                    iCell.gameObject.SetActive(true);
                    CItemProto _item = new CItemProto();
                    _item.Init(mInfo.ID);
                    iCell.ResetData(_item, Client.Inventory.CountInBagItem(mInfo.ID), mInfo.Count);
                }
            }

            EvolveLabel.text = hero.NextType;
            PullulationLabel.text = String.Format("+{0}", hero.NextLevelPullulate_Max);
            StrengthLabel.text = String.Format("+{0}", hero.NextLevelRise_Max);
            IntellectLabel.text = String.Format("+{0}", hero.NextLevelRise_Max);
            StuntLabel.text = String.Format("+{0}", hero.NextLevelRise_Max);
            Heart_Sprite.spriteName = (string)m_QulityName[hero.Quality -1];
            NeedLevelLabel.text = hero.LevelLimit.ToString();
            // The required level is drawn red until the fairy's level reaches its limit, the same
            // check the compose button makes.
            if (hero.Level >= hero.LevelLimit)
            {
                NeedLevelLabel.color = normal_color;
            }
            else
            {
                NeedLevelLabel.color = red_color;
            }
        }
    }
}
