/*
 * Drives one plot of land on the farm screen. SetData binds the farm id, land id and seed panel,
 * then RefreshData applies server state and redraws the plot. RefreshData stores the food id,
 * unlock-ready flag, countdown seconds and FarmLandState, then shows the unlock flag and the timer
 * bar. It also loads the land and food textures from the GvgEarth and GvgFood tables. Update ticks
 * the countdown once a second and asks the server for fresh farm data when it runs out. Clicks
 * branch on the stored state to buy the land, open the seed panel, buy back growing time or
 * harvest.
 */
using UnityEngine;
using net_protocol;

public class FarmCell : MonoBehaviour
{
    public delegate void OnGetHarvestHandle(int land);

    public UITexture LandTex;
    public UITexture FoodTex;
    public UILabel  Lbl_Time;
    public UISprite Flag;
    public UILabel  FlagText;
    public int      LandId;
    public GameObject Top;

    public GameObject SeedTarget;

    OnGetHarvestHandle mHandle;

    int mFoodId;
    /// <summary>
    /// Set by the server through RefreshData; it only matters while the land is locked, where it
    /// shows the unlock flag and allows the buy prompt.
    /// </summary>
    bool bReadyUnLock;

    int                 FarmId;

    FarmLandState       mCurState;
    Vector3             mCurFoodPos = Vector3.zero;
    /// <summary>
    /// True only while the timer bar is shown; Update stops counting when it is false.
    /// </summary>
    bool                bUpdateTime;
    /// <summary>
    /// Seconds gathered since the last label tick; it is reset to zero on each tick, so any extra
    /// fraction is dropped.
    /// </summary>
    float               mDelta;
    /// <summary>
    /// Remaining seconds of the current stage, lowered by one per tick.
    /// </summary>
    int                 timeCountDown;

    public int FoodId
    {
        get
        {
            return mFoodId;
        }
    }

    public FarmLandState CurState
    {
        get { return mCurState; }
    }

    public Vector3 CurFoodPos
    {
        get { return mCurFoodPos; }
    }

    void OnDestroy()
    {
        if (LandTex != null && LandTex.material != null)
        {
            LandTex.material = null;
            LandTex = null;
        }
        if (FoodTex != null && FoodTex.material != null)
        {
            FoodTex.material = null;
            FoodTex = null;
        }
    }

    /// <summary>
    /// Every plot starts as Lock with no food and no timer until the server sends real data to
    /// RefreshData.
    /// </summary>
    public void SetData(int farm, int land, GameObject target,  OnGetHarvestHandle handle)
    {
        FarmId = farm;
        LandId = land;
        SeedTarget = target;
        mHandle = handle;
        RefreshData(0, false, 0, FarmLandState.Lock);
    }

    public void RefreshData(int food, bool flag, int time, FarmLandState state)
    {
        mFoodId = food;
        bReadyUnLock = flag;
        timeCountDown = time;
        mCurState = state;

        // The unlock flag shows only for a locked plot the server has marked as ready to buy.
        if (bReadyUnLock && mCurState == FarmLandState.Lock)
        {
            Flag.gameObject.SetActive(true);
            FlagText.gameObject.SetActive(true);
        }
        else
        {
            Flag.gameObject.SetActive(false);
            FlagText.gameObject.SetActive(false);
        }

        bUpdateTime = false;
        // Locked, seedable and ripe plots have no timer; every other state shows the countdown
        // bar.
        if (mCurState == FarmLandState.Lock || mCurState == FarmLandState.ActiveForSeed  || mCurState == FarmLandState.Food)
        {
            Top.SetActive(false);
        }
        else
        {
            Top.SetActive(true);
            int times = timeCountDown;
            // For example 3725 seconds gives h = 1, m = 62 % 60 = 2, s = 5, shown as 01:02:05.
            int h = times / 3600;
            int m = times / 60 % 60;
            int s = times % 60;

            string str = string.Format("{0:d2}:{1:d2}:{2:d2}", h, m, s);
            // Restarting the delta makes the first tick come a full second after this refresh.
            mDelta = 0f;
            Lbl_Time.text = str;
            bUpdateTime = true;
        }

        string landPath = string.Empty;
        Vector3 landScale = Vector3.one;
        // Locked land takes its picture and scale from GvgEarth row 8, and all other states take
        // them from row 1.
        if (mCurState == FarmLandState.Lock)
        {
            landPath = CDataMgr.GvgEarth.GetData<string>(8, WDB_GvgEarth.Photo);
            // The Scale cell holds two integers split on a comma, so "200,150" becomes (200, 150,
            // 1); any other format makes int.Parse or the index throw.
            string[] scales = CDataMgr.GvgEarth.GetData<string>(8, WDB_GvgEarth.Scale).Split(',');
            landScale = new Vector3(int.Parse(scales[0]), int.Parse(scales[1]), 1);
        }
        else
        {
            landPath = CDataMgr.GvgEarth.GetData<string>(1, WDB_GvgEarth.Photo);
            string[] scales = CDataMgr.GvgEarth.GetData<string>(1, WDB_GvgEarth.Scale).Split(',');
            landScale = new Vector3(int.Parse(scales[0]), int.Parse(scales[1]), 1);
        }

        // Land draws at depth 10 and food at 11, so the crop sits on top of the soil.
        AddTex(LandTex, landPath, landScale, Vector3.zero, 10); 

        // The harvest click hides FoodTex, so every refresh shows it again.
        if (!FoodTex.gameObject.active)
        {
            FoodTex.gameObject.SetActive(true);
        }
        // A crop picture appears only with a positive food id while growing or ripe; the growing
        // stage uses the first photo, scale and Y offset columns of GvgFood, and the ripe stage
        // uses the second.
        if (mFoodId > 0 && (mCurState == FarmLandState.SeedIng || mCurState == FarmLandState.Food))
        {
            string path = string.Empty;
            Vector3 pScale = Vector3.one;
            if (mCurState == FarmLandState.SeedIng)
            {
                path = CDataMgr.GvgFood.GetData<string>(mFoodId, WDB_GvgFood.FoodPhoto1);
                string[] scales = CDataMgr.GvgFood.GetData<string>(mFoodId, WDB_GvgFood.FoodScale1).Split(',');
                pScale = new Vector3(int.Parse(scales[0]), int.Parse(scales[1]), 1);

                // The Y offset is kept in mCurFoodPos so other code can read where the crop is
                // drawn through CurFoodPos.
                mCurFoodPos = new Vector3(0, CDataMgr.GvgFood.GetData<int>(mFoodId, WDB_GvgFood.Y_OffSet1), 0);
            }
            if (mCurState == FarmLandState.Food)
            {
                path = CDataMgr.GvgFood.GetData<string>(mFoodId, WDB_GvgFood.FoodPhoto2);
                string[] scales = CDataMgr.GvgFood.GetData<string>(mFoodId, WDB_GvgFood.FoodScale2).Split(',');
                pScale = new Vector3(int.Parse(scales[0]), int.Parse(scales[1]), 1);

                mCurFoodPos = new Vector3(0, CDataMgr.GvgFood.GetData<int>(mFoodId, WDB_GvgFood.Y_OffSet2), 0);
            }
            AddTex(FoodTex, path, pScale, mCurFoodPos, 11);

        }
        else
        {
            // With no crop to show, the food material is dropped so the old crop picture
            // disappears.
            if (FoodTex.material != null)
            {
                FoodTex.material.mainTexture = null;
                FoodTex.material = null;
            }
        }
    }

    /// <summary>
    /// Each call makes a new material with the Unlit/Transparent Colored shader and loads the PNG
    /// named by tex under Textures/UITexture/GVG/. It then sets depth, local scale and local
    /// position on the given texture.
    /// </summary>
    void AddTex(UITexture sprite, string tex, Vector3 scale, Vector3 offset, int dep)
    {
        Shader shaderTexColor = Shader.Find("Unlit/Transparent Colored");
        Material landMat = new Material(shaderTexColor);
        sprite.material = landMat;
        sprite.material.mainTexture = (Texture2D)sprite.SysnLoadTex(string.Format("Textures/UITexture/GVG/{0}", tex), ".png");
        sprite.depth = dep;
        sprite.transform.localScale = scale;
        sprite.transform.localPosition = offset;
    }

    //点击土地
    void OnCellClick()
    {
        switch (mCurState)
        {
            case FarmLandState.Lock :
                if (bReadyUnLock)
                {
                    string costStr = string.Empty;
                    // Cost and currency kind come from the GvgEarth row for this land id. Kind 1
                    // and kind 2 pick different currency words, and any other kind leaves the cost
                    // text empty.
                    int costNum = CDataMgr.GvgEarth.GetData<int>(LandId, WDB_GvgEarth.Cost);
                    int kind = CDataMgr.GvgEarth.GetData<int>(LandId, WDB_GvgEarth.Kind);
                    if (kind == 1)
                    {
                        costStr = costNum.ToString() + CDataMgr.GetText(EClientText.E_CT_7006);
                    }
                    if (kind == 2)
                    {
                        costStr = costNum.ToString() + CDataMgr.GetText(EClientText.E_CT_3073);
                    }
                    MessageBox msgUnlock = new MessageBox();
                    msgUnlock.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_7353),costStr),base.gameObject,()=>{
                        C2SFarm msg = new C2SFarm();
                        msg.farmId = FarmId;
                        msg.landId = LandId;
                        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_FARM_BUY_LAND,msg);
                    }, null);
                }
                break;
            case FarmLandState.ActiveForSeed:
                if (SeedTarget != null)
                {
                    // If the seed panel is already open the click is ignored, so the seed list is
                    // not requested twice.
                    if (SeedTarget.active)
                    {
                        return;
                    }
                    Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_FARM_SEEDS_LIST);
                    SeedTarget.SetActive(true);
                    // The first FarmSeedUI under the panel, inactive ones included, gets this
                    // plot's farm and land ids for planting.
                    FarmSeedUI seedUi = SeedTarget.GetComponentsInChildren<FarmSeedUI>(true)[0];
                    if (seedUi != null)
                    {
                        seedUi.FarmId = FarmId;
                        seedUi.LandId = LandId;
                    }
                }
                break;
            case FarmLandState.SeedIng :
                SendRediuceCD();
                break;
            case FarmLandState.Food :
                // Harvesting needs at least the FoodCost stamina from GvGConfig row 1; with less,
                // a tip is shown and nothing is sent.
                if (Client.ClientRole.stamina < CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.FoodCost))
                {
                    Client.DoTishiCentre(0, CDataMgr.GetText(-25200), 1);
                    return;
                }
                // The plot's visuals are hidden and its colliders turned off before the harvest
                // request goes out, so it can't be clicked again until SetClickActive(true) is
                // called.
                gameObject.SetActive(false); gameObject.SetActive(true);
                FoodTex.gameObject.SetActive(false);
                Flag.gameObject.SetActive(false);
                FlagText.gameObject.SetActive(false);
                Top.SetActive(false);
                SetClickActive(false);
                C2SFarm msg1 = new C2SFarm();
                msg1.farmId = FarmId;
                msg1.landId = LandId;
                msg1.seedsId = mFoodId;
                Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_FARM_HARVEST,msg1);
                break;
        }

    }

    public void SetClickActive(bool bactive)
    {
        // Passing true also reaches colliders on inactive children, so every collider under this
        // plot is switched.
        BoxCollider[] boxs = GetComponentsInChildren<BoxCollider>(true);
        if (boxs != null && boxs.Length > 0)
        {
            foreach (var box in boxs)
            {
                box.enabled = bactive;
            }
        }
    }

    void SendRediuceCD()
    {
        // Nothing is offered once the timer has run out.
        if (timeCountDown <= 0)
        {
            return;
        }
        MessageBox msg = new MessageBox();
        // Time is charged per started minute: 61 seconds rounds up to 2, so the prompt shows 2
        // times FCost from GvGConfig row 1.
        int min = Mathf.CeilToInt(timeCountDown/ 60f);
        if (min <= 0)
        {
            min = 1;
        }
        int cost = CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.FCost);

        string str = string.Format(CDataMgr.GetText(EClientText.E_CT_7367), min * cost);
        // The buy-time request carries the farm, land and food id and is sent only when the player
        // confirms.
        msg.Show(str, base.gameObject, ()=>{
            C2SFarm msg1 = new C2SFarm();
            msg1.farmId = FarmId;
            msg1.landId = LandId;
            msg1.seedsId = mFoodId;
            Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_FARM_BUY_TIME,msg1);
        }, null);
    }

    void OnQuickBtn()
    {
        SendRediuceCD();
    }

    void Update()
    {
        if (bUpdateTime)
        {
            mDelta += Time.deltaTime;
            UpdateTimeLable();

        }
    }

    void UpdateTimeLable()
    {

        // Ticks at most once per frame, once a full second has built up.
        if (mDelta >= 1f) //delta a second
        {
            // When the countdown is spent the timer stops and the farm is requested again with
            // C2S_FARM_ENTER, so the new state can arrive.
            if (timeCountDown <= 0)
            {
                bUpdateTime = false;
                C2SFarm msg = new C2SFarm();
                msg.farmId = FarmId;
                Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_FARM_ENTER, msg);
            }
            // The label shows the value before it is lowered, so a countdown of 3 shows 00:00:03
            // and leaves 2.
            int times = timeCountDown;
            int h = times / 3600;
            int m = times / 60 % 60;
            int s = times % 60;

            string str = string.Format("{0:d2}:{1:d2}:{2:d2}", h, m, s);
            timeCountDown--;
            mDelta = 0f;
            Lbl_Time.text = str;
        }
    }

    /// <summary>
    /// While pressed the plot grows to 1.1 times its size over 0.2 seconds, and it returns to
    /// normal size on release; nothing happens while the component is disabled.
    /// </summary>
    void OnPress(bool isPressed)
    {
        if (enabled)
        {
            if (isPressed)
            {
                TweenScale.Begin(gameObject, 0.2f, Vector3.Scale(Vector3.one, new Vector3(1.1f, 1.1f, 1.1f))).method = UITweener.Method.EaseInOut;
            }
            else
            {
                TweenScale.Begin(gameObject, 0.2f, Vector3.one).method = UITweener.Method.EaseInOut;
            }
        }
    }
}
