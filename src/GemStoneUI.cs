using UnityEngine;

/// <summary>
/// The gem screen's lay-in and compose panels: the gem chosen to lay into the equipment
/// (GemStoneManager.CurEqipItemID) and the two gems to compose, kept in GemStoneManager.
/// </summary>
public class GemStoneUI : MonoBehaviour
{
    public ItemCell LayInCell;
    public ItemCell ComposeCell1;
    public ItemCell ComposeCell2;

    void OnEnable()
    {
        Singleton<Client>.Instance.GemMerge += OnGemMerge;
        ComposeCell1.SetItemData(Client.GemStoneMgr.ComposeItem1);
        ComposeCell2.SetItemData(Client.GemStoneMgr.ComposeItem2);
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.GemMerge -= OnGemMerge;
    }

    public void GemLayIn(CItem item)
    {
        Client.GemStoneMgr.SelectGem = item.GetID();
        LayInCell.SetItemData(item);
    }

    /// <summary>
    /// Two of the same gem compose: the gem fills the first free compose place, and a gem unlike
    /// the first one starts the pair again.
    /// </summary>
    public void GemCompose(CItem item)
    {
        GemStoneManager mgr = Client.GemStoneMgr;
        if (mgr.ComposeItem1 == null || mgr.ComposeItem1.GetID() != item.GetID() || mgr.ComposeItem2 != null)
        {
            mgr.ComposeItem1 = item;
            mgr.ComposeItem2 = null;
        }
        else
        {
            mgr.ComposeItem2 = item;
        }
        ComposeCell1.SetItemData(mgr.ComposeItem1);
        ComposeCell2.SetItemData(mgr.ComposeItem2);
    }

    void OnGemMerge()
    {
        ComposeCell1.SetItemData(null);
        ComposeCell2.SetItemData(null);
    }
}
