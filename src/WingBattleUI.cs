/*
 * Fills the detail panel for one wing map battle and sends the request to enter it. SetData stores
 * the battle, sets the title and hint, and rebuilds the reward icons from the battle's scene.
 * EnterScene then sends the stored battle ID, so SetData must run first.
 */
using UnityEngine;
using net_protocol;

public class WingBattleUI : MonoBehaviour
{
    public GameObject ItemParent;
    public GameObject ItemPrefab;

    public UILabel Lbl_Title;
    public UILabel Lbl_Desc;
    public UILabel Lbl_SceneType;
    public UILabel Lbl_Tishi;
    public UILabel Lbl_SceneLevel;

    private St_WingMapBatt mCurMapBatt;
    
    public void SetData(St_WingMapBatt batt)
    {
        mCurMapBatt = batt;

        Lbl_Title.text = mCurMapBatt.Name;
        Lbl_Tishi.text = mCurMapBatt.Introduce;

        InitAwardItem();
    }

    private void InitAwardItem()
    {
        // Old icons are removed first. If the scene is not found, the labels keep their previous
        // text and no icons are shown.
        NGUITools.RemoveChild(ItemParent.transform);
        GameScene scene = Client.BattleMgr.GetScene(mCurMapBatt.SceneId);
        if (scene != null)
        {
            Lbl_Desc.text = scene.Desc;
            // The text ID is offset by gate type: type 1 gives 7291 and type 2 gives 7292.
            Lbl_SceneType.text = CDataMgr.GetText(7291 + (int)scene.GateType - 1);
            Lbl_SceneLevel.text = CDataMgr.GameScene.GetData<int>(mCurMapBatt.SceneId, WDB_GameSceneField.UnLockLevel).ToString();

            for (int i = 0; i < WDB_GameSceneField.MaxItemNum; i++)
            {
                AddItem(i, scene.Items[i]);                
            }
        }
    }

    private void AddItem(int index, int itemId)
    {
        // An ID of -1 marks an empty slot. It is skipped, but its position stays empty, so each
        // icon keeps a fixed slot.
        if (itemId == -1)
            return;

        GameObject go = NGUITools.AddChild(ItemParent, ItemPrefab);
        go.transform.localScale = Vector3.one;
        // Slots are 65 units apart starting at x = -260, so index 0 sits at -260 and index 4 at 0.
        go.transform.localPosition = new Vector3(-260 + 65 * index, -105, 0);

        ItemCellProto itemCell = go.GetComponent<ItemCellProto>();
        itemCell.SetItemProto(itemId);
    }

    void EnterScene()
    {
        Client.CurrentScene.Level = 1;

        PBInt value = new PBInt();
        value.int_value = mCurMapBatt.BattId;

        Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_WING_ENTER_SCENE, value);
    }
}
