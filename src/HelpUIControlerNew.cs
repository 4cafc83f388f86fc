/*
 * Controller for the help window. On Awake it loads the help data and builds ten left-hand tabs.
 * Whenever the selected tab changes or the window is enabled, it rebuilds the right-hand list of
 * HelpInfoCellNew cells for that HelpType. Cells report clicks back through OnClickBtn, which
 * either activates a UI found by name or starts an async level load through the static level-name
 * map.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpUIControlerNew : MonoBehaviour
{
    private HelpManager HelpMgr;

    public GameObject HelpTabParent;
    public GameObject MainPageParent;

    // 服务器HelpType NGUI遍历产生的 HelpType Map
    private Dictionary<HelpType, GameObject> TabMap;

    private readonly int TabTextIndexBegin = 10340;
    private readonly int TabBetween = 68;
    private readonly int InfoCellBetween = 125;
    private readonly int FirstInfoCellY = -5;
    private readonly int HelpTabParentY = 140;

    private HelpType CurrentSelect = HelpType.Gold;

    void Awake()
    {
        this.HelpMgr = Singleton<HelpManager>.Instance;
        this.HelpMgr.Init();

        TabMap = new Dictionary<HelpType, GameObject>();
        InitLeftTabs();
    }

    private void InitLeftTabs()
    {
        if (HelpTabParent == null)
        {
            Debug.LogError("LD:NULL HelpTabParent");
            return;
        }

        HelpTabParent.transform.localPosition = new Vector3(0, HelpTabParentY, 0);

        GameObject helpTab = Resources.Load("Prefab/UI/NewHelp/LeftBtnCell") as GameObject;
        for (int i = 1; i < 11; i++)
        {
            GameObject newTab = NGUITools.AddChild(HelpTabParent, helpTab);
            // Tabs stack downward 68 units apart from y 0, under a parent placed at y 140.
            newTab.transform.localPosition = new Vector3(0, -TabBetween * (i - 1), 0);
            RadioPveRankBtn rprb = newTab.GetComponent<RadioPveRankBtn>();
            // Tab i reads text 10340 + i - 1, so tab 1 reads 10340 and tab 10 reads 10349.
            rprb.TextLable.text = CDataMgr.GetText(TabTextIndexBegin + i - 1);
            rprb.ReceiveTarget = this.gameObject;
            rprb.BtnSendMessage = "OnChoosedButton";
            rprb.UserData = (HelpType)i;
            rprb.NormalSprite.gameObject.SetActive(true);
            rprb.CheckSprite.gameObject.SetActive(false);
            UIDragObject udOb = newTab.GetComponent<UIDragObject>();
            udOb.target = HelpTabParent.transform;
            if (i == 1)
            {
                // Only the first tab receives OnChooseButton at build time; the others keep the
                // normal sprite set above.
                newTab.SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
            }

            this.TabMap.Add((HelpType)i, newTab);
        }
    }

    public void OnChoosedButton(HelpType Id)
    {
        // Reselecting the current tab does nothing; the list for the initial CurrentSelect comes
        // from OnEnable.
        if (this.CurrentSelect == Id)
        {
            return;
        }
        this.CurrentSelect = Id;
        this.SetRightCells();
    }

    void OnEnable()
    {
        this.SetRightCells();
    }

    /// <summary>
    /// 根据当前选项卡设置右侧信息格子
    /// </summary>
    private void SetRightCells()
    {
        // The old list root is destroyed and replaced by a fresh empty GameObject under the same
        // parent, so every previous cell goes with it.
        Transform MainPageParentParent = MainPageParent.transform.parent;
        Destroy(MainPageParent);
        MainPageParent = new GameObject("MainPage");
        MainPageParent = AddChild(MainPageParentParent.gameObject, MainPageParent);

        List<HelpInfo> HIList = HelpMgr.GetHelpInfoList(this.CurrentSelect);

        GameObject newCellPrefab = Resources.Load("Prefab/UI/NewHelp/NewCell") as GameObject;

        for (int i = 0; i < HIList.Count; i++)
        {
            GameObject newCell = NGUITools.AddChild(MainPageParent, newCellPrefab);
            // Cells go downward 125 units apart starting at y -5: cell 0 at -5, cell 2 at -255.
            newCell.transform.localPosition = new Vector3(0, FirstInfoCellY - InfoCellBetween * i, 0);
            UIDragObject udOb = newCell.GetComponent<UIDragObject>();
            udOb.target = MainPageParent.transform;
            HelpInfoCellNew hicn = newCell.GetComponent<HelpInfoCellNew>();
            hicn.HelpInfoUI = this.gameObject;
            hicn.Init(HIList[i]);
        }
    }

    private void OnClickBtn(HelpInfo HI)
    {
        // Only LoadLevel and OpenUI are valid here; any other type is logged as an error together
        // with the entry's ID.
        if (HI.ActionType != HelpActionType.LoadLevel && HI.ActionType != HelpActionType.OpenUI)
        {
            Debug.LogError("LD:错误的HelpActionType -> ID:" + HI.ID);
            return;
        }
        if (HI.ActionType == HelpActionType.OpenUI)
        {
            OpenUI(HI.MethodName);
            return;
        }
        if (HI.ActionType == HelpActionType.LoadLevel)
        {
            LoadLevel(HI.MethodName);
            return;
        }
    }

    public static GameObject AddChild(GameObject parent, GameObject go)
    {
        // Reparents an existing object without instantiating it, resetting its local transform and
        // copying the parent's layer; a null argument returns go unchanged.
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;

            go.layer = parent.layer;
        }
        return go;
    }

    private void OpenUI(string UIName)
    {
        // Finds the target UI by name under this object's grandparent; a missing name is logged
        // and ignored.
        Transform MainUIPanelTrans = this.gameObject.transform.parent.parent;
        Transform target = MainUIPanelTrans.FindChild(UIName);
        if (target == null)
        {
            Debug.LogError("LD:找不到对应UI：" + UIName);
            return;
        }
        target.gameObject.SetActive(true);
    }

    private void LoadLevel(string LevelName)
    {
        if (string.IsNullOrEmpty(LevelName))
        {
            return;
        }
        EClientState ClientState;
        // Unknown level names are rejected before loading, and unused assets are unloaded right
        // after the async load is started.
        if (!HelpManager.StrLevelToEClientStateMap.TryGetValue(LevelName, out ClientState))
        {
            Debug.LogError("LD:找不到LevelName：" + LevelName + "对应的EClientState");
            return;
        }
        Singleton<Client>.Instance.AsyncLoadLevel(LevelName, ClientState);
        Resources.UnloadUnusedAssets();
    }
}
