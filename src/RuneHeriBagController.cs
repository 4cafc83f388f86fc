/*
 * Runs the horizontally scrolling bag of rune items that a heritage can target. On enable it
 * copies the rune bag into mItemLists behind a leading null, lays out cells 119 units apart and
 * resets to index 0. OnTurnPage slides the bag one step with a SpringPosition, and LateUpdate
 * refreshes once the slide settles. Refresh dims the cells on each side of the selection and
 * publishes the item at CurIndex + 1 as HeritageRightItemID, with its name and locked attributes.
 * RuneUpdate events rebuild the list while enabled.
 */
using net_protocol;
using System.Collections;
using UnityEngine;

public class RuneHeriBagController : MonoBehaviour
{
    /// <summary>
    /// Index 0 holds null, so CurIndex + 1 is the item in the white middle cell.
    /// </summary>
    private ArrayList mItemLists = new ArrayList();
    public RuneItemCell[] ItemCells;
    public GameObject[] ComposeLblObj;
    public UILabel SelectLbl;
    /// <summary>
    /// -1 until InitPos runs; the null entry keeps the list non-empty, so OnEnable always sets it
    /// to 0.
    /// </summary>
    public int CurIndex = -1;

    private bool m_bMove;

    void OnEnable()
    {
        Singleton<Client>.Instance.RuneUpdate += OnRuneUpdate; 
        InitBag();
        InitPos();
        Refresh();
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.RuneUpdate -= OnRuneUpdate; 

        mItemLists.Clear();
        // Stops a slide in progress so the bag does not keep moving while hidden.
        StopSP();
    }

    void StopSP()
    {
        SpringPosition spring = gameObject.GetComponent<SpringPosition>();
        if (spring != null && spring.enabled)
        {
            spring.enabled = false;
        }
    }

    void InitPos()
    {
        if (mItemLists.Count > 0)
        {
            CurIndex = 0;
            Vector3 pos = gameObject.transform.localPosition;
            pos.x = 0;
            gameObject.transform.localPosition = pos;
        }
    }

    void InitBag()
    {
        CContainer tempContainer = Client.Inventory.GetRuneBag();
        // Capacity minus one is the last slot index, so the loop covers every slot and skips empty
        // ones.
        int tempMaxCount = tempContainer.GetCapability() - 1;
        mItemLists.Clear();
        mItemLists.Add(null);

        for (int i = 0; i <= tempMaxCount; i++)
        {
            CItem tempItem = tempContainer.LookItem(i);
            if (tempItem != null)
            {
                CItem temp1 = tempItem.Clone();
                // The tooltip type is changed on the clone, not on the bag's own item.
                temp1.MutableRune.TooltipType = EnumRune_ToolTip.EnmRune_ToolTip_None;
                mItemLists.Add(temp1);
            }
        }
        for (int i = 0; i < ItemCells.Length; i++)
        {
            // Cell i sits at x = 39 + 119*i, e.g. cell 2 at 277; page steps of 119 match this
            // spacing.
            ItemCells[i].gameObject.transform.localPosition = new Vector3(39 + i * 119, 0, 0);
            ItemCells[i].SetItemData(null);
        }
        for (int i = 0; i < mItemLists.Count; i++)
        {
            // The list, null included, must not hold more entries than there are cells.
            ItemCells[i].SetItem(mItemLists[i] as CItem);
        }
    }

    /// <summary>
    /// Needs cells up to CurIndex + 2; CurIndex can reach 25, which needs 28 cells.
    /// </summary>
    void SetTransForm()
    {
        UITexture Texture1 = ItemCells[CurIndex].GetComponentsInChildren<UITexture>(true)[0];
        if (Texture1 != null)
        {
            Texture1.color = CItemData.DisableColor;
        }
        UISlicedSprite Sprite1 = ItemCells[CurIndex].GetComponentsInChildren<UISlicedSprite>(true)[0];
        if (Sprite1 != null)
        {
            Sprite1.color = CItemData.DisableColor;
        }

        UITexture Texture2 = ItemCells[CurIndex + 1].GetComponentsInChildren<UITexture>(true)[0];
        if (Texture2 != null)
        {
            Texture2.color = Color.white;
        }
        UISlicedSprite Sprite2 = ItemCells[CurIndex + 1].GetComponentsInChildren<UISlicedSprite>(true)[0];
        if (Sprite2 != null)
        {
            Sprite2.color = Color.white;
        }

        UITexture Texture3 = ItemCells[CurIndex + 2].GetComponentsInChildren<UITexture>(true)[0];
        if (Texture3 != null)
        {
            Texture3.color = CItemData.DisableColor;
        }
        UISlicedSprite Sprite3 = ItemCells[CurIndex + 2].GetComponentsInChildren<UISlicedSprite>(true)[0];
        if (Sprite3 != null)
        {
            Sprite3.color = CItemData.DisableColor;
        }
    }

    void Refresh()
    {
        SetSelectInfo();
        SetTransForm();
    }

    void SetSelectInfo()
    {
        SelectLbl.text = string.Empty;
        for (int i = 0; i < ComposeLblObj.Length; i++)
        {
            ComposeLblObj[i].SetActive(false);
        }

        CItem item = null;
        // With CurIndex 0 the first bag item is chosen; with no entry at CurIndex + 1 the right ID
        // becomes -1, which HeritageBtn rejects.
        if (mItemLists.Count > CurIndex + 1)
        {
            item = mItemLists[CurIndex + 1] as CItem;
            Client.RuneMgr.HeritageRightItemID = item.m_lItemID;
        }
        else
        {
            Client.RuneMgr.HeritageRightItemID = -1;
        }
        if (item != null)
        {
            SelectLbl.text = item.GetName();
            SelectLbl.color = item.GetQuatityColor();
            // Locked attributes from every slot of the item are shown, not just one slot.
            for (int j = 0; j < item.Rune_slots.Count; j++)
            {
                for (int k = 0; k < item.Rune_slots[j].rune_attrs.Count; k++)
                {
                    if (item.Rune_slots[j].rune_attrs[k].locked != 0)
                    {
                        int effect = item.Rune_slots[j].rune_attrs[k].effect;
                        int value = item.Rune_slots[j].rune_attrs[k].value;
                        int index = item.Rune_slots[j].rune_attrs[k].attrId;
                        string result = string.Format("{0} +{1:d}", CDataMgr.GetPublicEffectString(effect), value);
                        ComposeLblObj[index].SetActive(true);
                        UILabel mLbl = ComposeLblObj[index].GetComponentsInChildren<UILabel>(true)[0];
                        mLbl.text = result;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Move to target
    /// </summary>
    /// <param name="dest"></param>
    void moveTarget(Vector3 dest)
    {
        // Springs in local space with strength 5, ignoring time scale.
        SpringPosition sp = SpringPosition.Begin(gameObject, dest, 5.0f);
        sp.ignoreTimeScale = true;
        sp.worldSpace = false;
        // Lets LateUpdate refresh once the slide is within 1 unit of the target.
        m_bMove = true;
    }
    /// <summary>
    /// 翻页
    /// </summary>
    /// <param name="dir"></param>
    void OnTurnPage(int dir)
    {
        // dir 0 steps back, e.g. from index 3 to 2 targets x = -238; dir 1 steps forward, up to
        // index 25.
        if (dir == 0)
        {
            if (CurIndex >= 1)
            {
                CurIndex--;
                Vector3 targetPos = gameObject.transform.localPosition;
                targetPos.x = -119 * CurIndex;
                moveTarget(targetPos);
            }
        }
        else if (dir == 1)
        {
            if (CurIndex >= 0 && CurIndex < 25)
            {
                CurIndex++;
                Vector3 targetPos = gameObject.transform.localPosition;
                targetPos.x = -119 * CurIndex;
                moveTarget(targetPos);
            }
        }
        // Refresh runs now and again when the slide ends, once the position has settled.
        Refresh();
    }

    void LateUpdate()
    {
        if (m_bMove)
        {
            Vector3 distance = gameObject.transform.localPosition;
            // This is the distance from the target x; under 1 unit counts as arrived.
            float dis = distance.x - (-119) * CurIndex;
            if (Mathf.Abs(dis) < 1)
            {
                m_bMove = false;
                Refresh();
            }
        }
    }

    void OnRuneUpdate(int flag)
    {
        InitBag();
        Refresh();
    }
}
