/*
 * Resource map screen for GvG. CreateUI points anchors at the scene camera, loads the map
 * background, then places one GvgResCityUI per configured city that GVGMgr has a model for.
 * Clicking a city either asks the server to open its auction window or enters its mine or farm
 * panel. Server events then fill the auction, mine, farm and support panels. OnEnable hides those
 * sub-panels and redraws existing markers, and OnDisable unhooks the events that OnEnable hooked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

public class GvgResCollectUI : MonoBehaviour
{
    public UITexture BackGroud;
    public GameObject CityParent;
    [SerializeField]
    public GameObject AutionGo;
    public GameObject MineGo;
    public GameObject FarmGo;
    public GameObject SupportGo;
    public UILabel m_personPrestige;

    /// <summary>
    /// City markers in creation order; RefreshUI reloads each one from GVGMgr by its CityID.
    /// </summary>
    private List<GvgResCityUI> mCityUIs = new List<GvgResCityUI>();

    /// <summary>
    /// Releases the background material and the marker list, then calls GVGMgr.DestroyResCity.
    /// </summary>
    void OnDestroy()
    {
        DelBackGround();
        if (mCityUIs != null)
        {
            for (int i = 0; i < mCityUIs.Count; ++i)
            {
                mCityUIs[i] = null;
            }
            mCityUIs = null;
        }

        Client.GVGMgr.DestroyResCity();
    }

    void OnEnable()
    {
        AutionGo.SetActive(false);
        MineGo.SetActive(false);
        FarmGo.SetActive(false);
        SupportGo.SetActive(false);
        // Markers created earlier are redrawn so they show the current model states.
        RefreshUI();

        m_personPrestige.text = Client.GVGMgr.m_kingPrestige.ToString();

        Client.GVGMgr.RefreshKingPrestige += RefreshPrestige;
        Client.Instance.ChangeGvgResData += OnChangeGvgResData;
        Client.Instance.GetGvgResBid += OnGetGvgResBid;
        Client.Instance.GetGvgAuctionTime += OnGetGvgAuctionTime;
        Client.GVGMgr.CheckSupportAward += OnCheckSupportAward;
    }

    void OnDisable()
    {
        Client.GVGMgr.RefreshKingPrestige -= RefreshPrestige;
        Client.Instance.ChangeGvgResData -= OnChangeGvgResData;
        Client.Instance.GetGvgResBid -= OnGetGvgResBid;
        Client.Instance.GetGvgAuctionTime -= OnGetGvgAuctionTime;
        Client.GVGMgr.CheckSupportAward -= OnCheckSupportAward;
    }

    void RefreshPrestige()
    {
        m_personPrestige.text = Client.GVGMgr.m_kingPrestige.ToString();
    }

    private void RefreshUI()
    {
        for (int i = 0; i < mCityUIs.Count; i++)
        {
            ModelGvgResCity model = Client.GVGMgr.GetModelCity(mCityUIs[i].CityID);
            if (model != null)
            {
                mCityUIs[i].RefreshData(model);
            }
        }
    }

    /// <summary>
    /// Assigns cameras first, then the background, then the markers. InitGvgCity appends markers
    /// and does not clear existing ones.
    /// </summary>
    public void CreateUI()
    {
        SetCamera();
        AddBackGround();
        InitGvgCity();
    }

    private void AddBackGround()
    {
        // Sets the texture on the material already on BackGroud rather than creating a new one.
        BackGroud.material.mainTexture = Client.Instance.BundleManager.SyncLoadTex("UITexture/GVG/map02.jpg", false);
        BackGroud.depth = 0;
    }

    private void DelBackGround()
    {
        if (BackGroud != null && BackGroud.material != null)
        {
            BackGroud.material = null;
            BackGroud = null;
        }
    }

    /// <summary>
    /// Every UIAnchor and AutoSize under this object, inactive ones included, is pointed at the
    /// scene object named "Camera". AutoSize also gets the "UI Root (2D)" transform.
    /// </summary>
    private void SetCamera()
    {
        UIAnchor[] anchor = gameObject.GetComponentsInChildren<UIAnchor>(true);
        if (anchor != null)
        {
            for (int i = 0; i < anchor.Length; ++i)
            {
                anchor[i].uiCamera = GameObject.Find("Camera").GetComponent<Camera>();
            }
        }
        AutoSize[] size = gameObject.GetComponentsInChildren<AutoSize>(true);
        if (size != null)
        {
            for (int i = 0; i < size.Length; ++i)
            {
                size[i].cam = GameObject.Find("Camera").GetComponent<Camera>();
                size[i].root = GameObject.Find("UI Root (2D)").transform;
            }
        }
    }

    private void InitGvgCity()
    {
        if (CDataMgr.GvgRes != null)
        {
            for (int i = 0; i < CDataMgr.GvgRes.GetRecordCount(); i++)
            {
                // GvgRes rows are read by keys 1 through the record count. Cities with no GVGMgr
                // model are skipped.
                int id = CDataMgr.GvgRes.GetData<int>(i + 1, "ID");
                ModelGvgResCity model = Client.GVGMgr.GetModelCity(id);
                if (model != null)
                {
                    CreateGvgCity(model);
                }
            }
        }
    }

    private void CreateGvgCity(ModelGvgResCity model)
    {
        GameObject cityobj = (GameObject)Resources.Load("Prefab/UI/GvG/GvgRes/GvgResCity", typeof(GameObject));
        if (cityobj != null)
        {
            GameObject newcity = NGUITools.AddChild(CityParent, cityobj);
            newcity.transform.localScale = Vector3.one;
            // BuPos is an "x,y" string: "300,-120" puts the marker at local (300, -120, 0).
            string[] temp = model.BuPos.Split(',');
            newcity.transform.localPosition = new Vector3(int.Parse(temp[0]), int.Parse(temp[1]), 0);
            GvgResCityUI rcity = newcity.GetComponent<GvgResCityUI>();
            if (rcity != null)
            {
                rcity.SetData(model, delegate(int cityId, bool bAuction)
                    {
                        ModelGvgResCity mdatas = Client.GVGMgr.GetModelCity(cityId);

                        // Auction clicks only send the open-bid request; the auction panel opens
                        // later in OnGetGvgAuctionTime when the server answers.
                        if (bAuction)
                        {
                            PBInt toserver = new PBInt();
                            toserver.int_value = cityId;
                            Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_KING_OPEN_BID_WND, toserver);
                        }
                        else
                        {
							// Kind 1 is a mine and Kind 2 a farm. Each returns early if its panel
							// is already active, so a second click does not resend the enter
							// request. The panel is activated right after the request and given
							// the city id; the mine panel needs that id to accept the server's
							// hole lists.
							if(mdatas.Kind == 1)
							{
								if (MineGo.active)
									return;

								PBInt message = new PBInt();
								message.int_value = cityId;
						        Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_ORE_ENTER, message);
						        MineGo.SetActive(true);
						        GvgMineUI ui = MineGo.GetComponentsInChildren<GvgMineUI>(true)[0];
						        if (ui != null)
						        {
						            ui.CurMineId = cityId;
						        }
							}
							if(mdatas.Kind == 2)
							{
								if(FarmGo.active)
									return;
								
								C2SFarm message = new C2SFarm();
								message.farmId = cityId;
								Client.NetWork.SendNetMessage<C2SFarm>(NetOpcodes_C2SEnum.C2S_FARM_ENTER, message);
								FarmGo.SetActive(true);
								GvgFarmUI ui = FarmGo.GetComponentsInChildren<GvgFarmUI>(true)[0];
								if(ui != null)
								{
									ui.CurFarmId = cityId;
								}
							}
                        }
                    });
            }
            mCityUIs.Add(rcity);
        }
    }

    /// <summary>
    /// When city data changes, all markers are redrawn, and an open auction panel is reloaded for
    /// the city it shows.
    /// </summary>
    void OnChangeGvgResData(S2CKingMaterialList data)
    {
        RefreshUI();
        if (AutionGo.active)
        {
            GvgAutionUI ui = AutionGo.GetComponentsInChildren<GvgAutionUI>(true)[0];
            if (ui != null)
            {
                ModelGvgResCity model = Client.GVGMgr.GetModelCity(ui.CityId);
				if(model != null)
				{
                	ui.SetData(model);
				}
            }
        }
    }

    /// <summary>
    /// Bid updates refresh only the bid list of an open auction panel; they are ignored while it is
    /// closed.
    /// </summary>
    void OnGetGvgResBid(S2CKingMaterialList data)
    {
        if (AutionGo.active)
        {
            GvgAutionUI ui = AutionGo.GetComponentsInChildren<GvgAutionUI>(true)[0];
            if (ui != null)
            {
                ModelGvgResCity model = Client.GVGMgr.GetModelCity(ui.CityId);
				if(model != null)
				{
                	ui.RefreshbidList(model);
				}
            }
        }
    }

    /// <summary>
    /// Copies the reply's time and status into the model and sets CityState from the numeric
    /// status. Then it opens the auction panel with that model.
    /// </summary>
    void OnGetGvgAuctionTime(S2CBidWnd data)
    {
        if (data == null)
            return;

        ModelGvgResCity model = Client.GVGMgr.GetModelCity(data.territoryId);
        if (model != null)
        {
            model.CityData.timeCount = data.timecount;
            model.CityData.status = data.status;
            model.CityState = (GvgCityState)data.status;

            AutionGo.SetActive(true);
            GvgAutionUI ui = AutionGo.GetComponentsInChildren<GvgAutionUI>(true)[0];
            if (ui != null)
            {
                ui.SetData(model);
            }
        }
    }

    void OnHelpBtn()
    {
        Client.DoUINodeShow("RuleUI", true);
        var content = CDataMgr.GvgIntroduce.GetData<string>(2, 1);
        Client.DoOpenGiftInfo(GiftInfoTypes.PVPStrideRule, content);
    }

    /// <summary>
    /// m_CurGvGSupport is set to 1 before the check is sent; OnCheckSupportAward later passes it to
    /// the award panel.
    /// </summary>
    void OnSupportBtn()
    {
        PBInt toserver = new PBInt();
        toserver.int_value = 1;
        Client.GVGMgr.m_CurGvGSupport = 1;
        Client.NetWork.SendNetMessage<PBInt>(NetOpcodes_C2SEnum.C2S_KING_UNION_SUPPORT_CHECK, toserver);
    }

    /// <summary>
    /// Ignored while the award panel is already open, so repeated replies do not overwrite it.
    /// </summary>
    private void OnCheckSupportAward(S2CKingUnionSupportCheck data)
    {
        if (SupportGo.active)
            return;

        SupportGo.SetActive(true);
        GvgSupportAwardUI ui = SupportGo.GetComponentsInChildren<GvgSupportAwardUI>(true)[0];
        if (ui != null)
        {
            ui.SetData(data.unionName, data.isSuc, data.gold_award, Client.GVGMgr.m_CurGvGSupport);
        }
    }
}
