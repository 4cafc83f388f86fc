/*
 * Builds the chip exchange panel. On Start it shows the player's godpower_piece count, adds one
 * AngelChipCashItem per GodExChange record under the grid, then asks the grid to reposition. Each
 * item's CashEnable is added to the itemBtn event. While the panel is enabled, every
 * GodPowerChanged from the client runs ChangeGodPower, which updates the count label and rechecks
 * each button. OnClose destroys the panel.
 */
using UnityEngine;

public class AngelChipControl : MonoBehaviour
{
    public GameObject ChipItemPrefab;
    public GameObject Grid;
    public UILabel Count;
    private string mColorCount = "[e3bf8f]{0}[-]";
    private delegate void ChangeItemBtn(int count);

    private event ChangeItemBtn itemBtn;

    private void Start()
    {
        initGodExChange();
        Grid.GetComponent<UIGrid>().repositionNow = true;
    }
    void OnEnable()
    {
        Singleton<Client>.Instance.GodPowerChanged += new Client.OnGodPowerChanged(ChangeGodPower);
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.GodPowerChanged -= new Client.OnGodPowerChanged(ChangeGodPower);
    }
    void initGodExChange()
    {
        int count = CDataMgr.GodExChange.GetRecordCount();

        // Runs before any item exists, so itemBtn is still null and only the label changes; each
        // item sets its own button state in addItem.
        ChangeGodPower();

        for (int idx = 0; idx < count + 1; ++idx)
        {
            WDBSheetLine record;
            record = CDataMgr.GodExChange.GetDataByNumber(idx);
            if (record != null)
            {
                // Columns are 0 id, 1 name, 2 quality (used as the color index), 3 explanation and
                // 4 cost; int.Parse throws if a cell is not an integer.
                int id = int.Parse(record.GetData(0).ToString());
                int cost = int.Parse(record.GetData(4).ToString());
                int quality = int.Parse(record.GetData(2).ToString());
                string name = record.GetData(1).ToString();
                string explaine = record.GetData(3).ToString();
                addItem(quality, id, cost, name, explaine);
            }
        }
    }
    GameObject addItem(int color,int id,int cost, string name, string explain)
    {
        GameObject item = NGUITools.AddChild(Grid, ChipItemPrefab);
        item.GetComponent<UIDragObject>().target = Grid.transform;
        item.GetComponent<UIDragObject>().restrictWithinPanel = true;
        AngelChipCashItem chip = item.GetComponent<AngelChipCashItem>();
        chip.Init(color, id, cost, name, explain);
        chip.CashEnable(Client.ClientRole.godpower_piece);
        itemBtn += chip.CashEnable;
        return item;
    }

    void ChangeGodPower()
    {
        Count.text = string.Format(mColorCount,Client.ClientRole.godpower_piece);

        if (itemBtn != null)
        {
            itemBtn(Client.ClientRole.godpower_piece);
        }
    }

    private void OnUp()
    {

    }

    private void OnDown()
    {

    }

    private void OnClose()
    {
        Destroy(gameObject);
    }

}
