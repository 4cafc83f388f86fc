/*
 * Lays out the GvG main screen. CreateUI turns each GvGFace row into a GvGSelBtn whose click opens
 * the matching panel from the caller's array. It then sets the map background and wires AutoSize
 * children to the scene camera and UI root. The bottom buttons show the rules text, go back to the
 * island map, or send a support check. The server's reply arrives through a manager event,
 * subscribed only while this screen is enabled, and fills the support award panel.
 */
using net_protocol;
using UnityEngine;

public class GvGMain : MonoBehaviour
{
    public UITexture tex_bg;
    public GameObject SupportGo;

    void OnEnable()
    {
        SupportGo.SetActive(false);
        Client.GVGMgr.CheckSupportAward += OnCheckSupportAward;
    }

    void OnDisable()
    {
        Client.GVGMgr.CheckSupportAward -= OnCheckSupportAward;
    }

    void OnDestroy()
    {
        if (tex_bg != null && tex_bg.material != null)
        {
            tex_bg.material = null;
            tex_bg = null;
        }
    }

    public void CreateUI(GameObject[] UIs)
    {
        if (CDataMgr.GvGFace == null)
            return;
        // The panel array must match the table row for row; on a mismatch nothing is built, not
        // even the background.
        if (UIs.Length != CDataMgr.GvGFace.GetRecordCount())
        {
            Debug.Log("Data Error !!!");
            return;
        }

        for (int i = 0; i < CDataMgr.GvGFace.GetRecordCount(); i++)
        {
            WDBSheetLine line = CDataMgr.GvGFace.GetDataByNumber(i);
            if (line != null)
            {
                int ID = line.GetData<int>(WDB_GvGFace.ID);
                string Name = line.GetData<string>(WDB_GvGFace.Name);
                int UnLockLevel = line.GetData<int>(WDB_GvGFace.UnLockLevel);

                string Icon = line.GetData<string>(WDB_GvGFace.Icon);
                string IconScale = line.GetData<string>(WDB_GvGFace.IconScale);

                string[] strArr = IconScale.Split(',');
                // IconScale must hold at least two integers, e.g. "64,64" gives a scale of
                // (64,64,1); there is no fallback for a malformed value here.
                Vector3 scale = new Vector3(int.Parse(strArr[0]), int.Parse(strArr[1]), 1);

                float posX = line.GetData<int>(WDB_GvGFace.Pos_X);
                float posY = line.GetData<int>(WDB_GvGFace.Pos_Y);

                var res = Resources.Load("Prefab/UI/GVG/Control/GvGSelBtn", typeof(GameObject)) as GameObject;
                Transform tran = res.transform;
                GameObject go = GameObject.Instantiate(res, tran.position, tran.rotation) as GameObject;
                go.transform.parent = this.gameObject.transform;
                go.name = "fun_" + ID;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(posX, posY, 0);
                GvGSelBtn cll = go.GetComponent<GvGSelBtn>();
                if (cll != null)
                {
                    // Each button gets ID - 1 as its index into UIs, so table IDs must start at 1
                    // and run consecutively, e.g. ID 3 opens UIs[2]; the button is unlocked once
                    // the role's level reaches UnLockLevel.
                    cll.SetData(Name, Icon, scale, ID - 1, Client.ClientRole.level >= UnLockLevel, (index) =>
                                           {
                                               GameObject goUI = UIs[index];
                                               // A panel that carries an OpenGvGUICondition opens
                                               // only if CanOpenUI agrees, while a panel without
                                               // one always opens.
                                               var ui_condition = goUI.GetComponent<OpenGvGUICondition>();
                                               if (ui_condition != null)
                                               {
                                                   if (ui_condition.CanOpenUI())
                                                       UIs[index].SetActive(true);
                                               }
                                               else
                                                   UIs[index].SetActive(true);
                                           });
                }
            }
        }

        Texture2D tex = Client.Instance.BundleManager.SyncLoadTex("UITexture/GVG/map01.jpg", false);
        if (tex != null)
        {
            tex_bg.material.mainTexture = tex;
        }

        AutoSize[] ass = base.gameObject.GetComponentsInChildren<AutoSize>(true);
        if (ass != null)
        {
            for (int i = 0; i < ass.Length; i++)
            {
                // The camera and the UI root are looked up by name inside the loop, once for each
                // AutoSize child.
                ass[i].cam = GameObject.Find("Camera").GetComponent<Camera>();
                ass[i].root = GameObject.Find("UI Root (2D)").transform;
            }
        }
    }

    void OnHelpBtn()
    {
        Client.DoUINodeShow("RuleUI", true);
        string text = CDataMgr.GvgIntroduce.GetData<string>(1, 1);
        Client.DoOpenGiftInfo(GiftInfoTypes.PVPStrideRule, text);
    }
	
    void OnBackBtn()
    {
        Client.DoUINodeShow("GvGLand", true);
    }

    void OnSupportBtn()
    {
        PBInt gvgSupport = new PBInt();
        // The same value goes into the request and into m_CurGvGSupport, which OnCheckSupportAward
        // later passes to the award panel.
        gvgSupport.int_value = 2;
        Client.GVGMgr.m_CurGvGSupport = 2;
        Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_KING_UNION_SUPPORT_CHECK, gvgSupport);
    }
    //检查领取助威奖励
    void OnCheckSupportAward(S2CKingUnionSupportCheck data)
    {
        // While the panel is visible, later replies are ignored, so the first reply's data stays
        // on screen until SupportGo is hidden again, which OnEnable does.
        if (this.SupportGo.active)
        {
            return;
        }
        this.SupportGo.SetActive(true);
        GvgSupportAwardUI js = this.SupportGo.GetComponentsInChildren<GvgSupportAwardUI>(true)[0];
        if (js != null)
        {
            js.SetData(data.unionName, data.isSuc, data.gold_award, Client.GVGMgr.m_CurGvGSupport);
        }
    }
}
