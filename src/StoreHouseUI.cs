/*
 * Runs a board screen where a dice animation moves a boat around a ring of rooms, driven by Client
 * events that Awake subscribes to. A roll request disables input. The MoveBoat event then plays
 * the dice and steps the boat room by room through tween callbacks until it reaches the
 * destination, and ObtainAward or GreenTipsAward enables input again. During auto ride, each
 * ResetHp call starts the next roll until isAutoEnd is set, and ShowAutoRideAward restores manual
 * play. The roll, buy and auto-ride handlers do nothing while isStop is true.
 */
using UnityEngine;
using System;
using net_protocol;

public class StoreHouseUI : MonoBehaviour
{
    public GameObject m_boat;
    public GameObject m_littleBoat;
    public GameObject m_bigBoat;
    public GameObject m_RuleTips;
    public GameObject m_LogUI;
    /// <summary>
    /// Heart icons. ResetHp touches the first five, so the array needs at least five entries.
    /// </summary>
    public GameObject[] m_HpSprite;
    /// <summary>
    /// Rooms in board order; room number n maps to index n - 1.
    /// </summary>
    public UISprite[] m_RoomSprite;
    public BoultAnimation m_boult;
    public GameObject m_circle;
    public GameObject m_Buff;
    public UIImageButton m_ChangeBtn;
    public UITexture m_background;

    /// <summary>
    /// Texts built when a roll arrives and shown once the boat lands, then emptied.
    /// </summary>
    private string giftContent = string.Empty;
    private string hpContent = string.Empty;
    /// <summary>
    /// Local life count, capped at 5 by ResetHp and decremented locally by MoveBoat.
    /// </summary>
    private int hp = 0;
    /// <summary>
    /// Room the boat stands on, counted from 1; 0 means the off-board start point used by InitBoat.
    /// </summary>
    private int boatPos = 0;
    private int destPos = 0;
    /// <summary>
    /// Inclusive room range in which the boat sprite is mirrored; assigned in Start.
    /// </summary>
    private int[] reversPos = null;
    /// <summary>
    /// Multiplier for dice and step durations: 1 for manual rolls, 0.5 during auto ride.
    /// </summary>
    private float speed = 1f;
    private bool isGreenColor = false;
    private bool isBuffStatus = false;
    /// <summary>
    /// isAutoRide marks a running batch and isAutoEnd asks it to stop after the current roll.
    /// rideCount and maxRideCount limit the number of rolls.
    /// </summary>
    private bool isAutoRide = false;
    private bool isAutoBuyHp = false;
    private int rideCount = 0;
    private int maxRideCount = int.MaxValue;
    private bool isAutoEnd = false;
    /// <summary>
    /// Starts true, so the roll, auto-ride and buy handlers ignore clicks until the four-argument
    /// RefreshUI clears it.
    /// </summary>
    private bool isStop = true;

    void Awake()
    {
        // Each subscription is removed in OnDestroy; a missing pair would leave Client.Instance
        // calling a destroyed screen.
        Client.Instance.SetHp += ResetHp;
        Client.Instance.MoveBoat += MoveBoat;
        Client.Instance.EnterStoreHouse += RefreshUI;
        Client.Instance.AutoRideEnd += ShowAutoRideAward;
        DownloadBgTexture();
    }

    void OnDestroy()
    {
        Client.Instance.SetHp -= ResetHp;
        Client.Instance.MoveBoat -= MoveBoat;
        Client.Instance.EnterStoreHouse -= RefreshUI;
        Client.Instance.AutoRideEnd -= ShowAutoRideAward;
        ClearBgTextrue();
    }

    private void DownloadBgTexture()
    {
        // Gives the background its own material with the named shader, then loads the texture
        // synchronously, so it is set before Start runs.
        Shader s = Shader.Find("Unlit/Transparent Colored");
        Material m = new Material(s);
        m_background.material = m;
        m_background.material.mainTexture = Client.Instance.BundleManager.SyncLoadTex("UITexture/StoreHouse/storehouse_back.jpg");

    }

    private void ClearBgTextrue()
    {
        m_background.material.mainTexture = null;
        m_background = null;
    }

    void Start()
    {
        // The mode button appears only when the VIP check allows the senior mode. Its first label,
        // inactive ones included, gets the caption.
        if (Client.VipMgr.CanPlaySeniorStorehouse())
        {
            m_ChangeBtn.gameObject.SetActive(true);
            m_ChangeBtn.GetComponentsInChildren<UILabel>(true)[0].text = CDataMgr.GetText(EClientText.E_CT_3175);
        }
        else
        {
            m_ChangeBtn.gameObject.SetActive(false);
        }

        // Start always opens in easy mode, before the boat state for that mode is read below.
        Client.StoreHouseMgr.isEasy = true;
        m_LogUI.SetActive(false);
        m_circle.gameObject.active = false;
        // Runs while boatPos is still 0, so every room gets its Icon1 sprite.
        InitRoom(false);

        BuildSpriteList_jump();
        // Must be set before RefreshUI, because its InitBoat calls ReverseBoat, which reads this
        // array.
        reversPos = new int[] { 6, 14 };

        BackMusic.Instance.Play("Assets/Resources/Music/background/sea.mp3", true, 54);

        BoatStat data = Client.StoreHouseMgr.GetBoatStat();
        RefreshUI(data.isBuff, data.hp, data.room);

        // isStop stays true until the four-argument RefreshUI runs.
        CClientSendMessage.SendStoreHouseRecovery();
    }

    /// <summary>
    /// Restores every field except hp, boatPos, destPos and reversPos to its starting value.
    /// Setting isStop to true blocks input again.
    /// </summary>
    void InitData()
    {
        giftContent = string.Empty;
        hpContent = string.Empty;
        isGreenColor = false;
        isBuffStatus = false;
        speed = 1f;
        isAutoRide = false;
        isAutoBuyHp = false;
        rideCount = 0;
        isAutoEnd = false;
        maxRideCount = int.MaxValue;
        isStop = true;
    }

    /// <summary>
    /// Applies a boat state: position, life and buff icon, without touching isStop.
    /// </summary>
    void RefreshUI(bool buff, int life, int room)
    {   
        InitBoat(room);
        ResetHp(life);
        if (buff)
        {
            m_Buff.SetActive(true);
        }
        else
        {
            m_Buff.SetActive(false);
        }
    }

    void RefreshUI(bool buff, int life, int room, int recovery)
    {
        InitBoat(room);
        ResetHp(life);
        if (buff)
        {
            m_Buff.SetActive(true);
        }
        else
        {
            m_Buff.SetActive(false);
        }
        // A positive recovery shows a system message with that count and hides the buff icon, even
        // when buff is true.
        if (recovery > 0)
        {
            Client.ShowSystemText(EClientText.E_CT_3054, recovery);
            m_Buff.SetActive(false);
        }
        // Only this overload unblocks the roll, buy and auto-ride handlers.
        isStop = false;
    }

    void InitBoat(int room)
    {
        // Example: room 3 puts the boat on m_RoomSprite[2], and room 0 uses the fixed start point.
        // A room above the array length throws.
        boatPos = room;
        if (boatPos > 0)
        {
            m_boat.transform.localPosition = m_RoomSprite[boatPos - 1].transform.localPosition;
            // Called after the position is set, so the sprite faces the right way for boatPos.
            ReverseBoat();
        }
        else
        {
            m_boat.transform.localPosition = new Vector3(-335f, 165f, 0);
        }
    }

    /// <summary>
    /// Sets each room sprite from its treasure line. The boat's room gets Icon2 when boatVisiable
    /// is true, with the boat hidden and the circle placed there; other rooms get Icon1. Rooms
    /// without a line are left unchanged.
    /// </summary>
    void InitRoom(bool boatVisiable)
    {
        for (int i = 0; i < m_RoomSprite.Length; ++i)
        {
            WDBSheetLine data = Client.StoreHouseMgr.GetTreasureLine(i + 1);
            if (data != null)
            {
                UISprite sp = m_RoomSprite[i];
                if (boatPos == i + 1 && boatVisiable)
                {
                    SetVisiableBoat(false);
                    string spName = data.GetData<string>(WDB_TreasureField.Icon2);
                    // Assigns only on change, so sprites that already match are not rewritten on
                    // each call.
                    if (!sp.spriteName.Equals(spName))
                    {
                        sp.spriteName = spName;
                    }
                }
                else
                {
                    string spName = data.GetData<string>(WDB_TreasureField.Icon1);
                    if (!sp.spriteName.Equals(spName))
                    {
                        sp.spriteName = spName;
                    }                    
                }
            }
        }
    }

    /// <summary>
    /// Fills the dice animation with the frame sequence for manual rolls, each frame paired with a
    /// position vector. AutoRide swaps in BuildSpriteList, and ShowAutoRideAward switches back.
    /// </summary>
    void BuildSpriteList_jump()
    {
        m_boult.ClearSpriteList();      
        m_boult.SetSpriteName("sezi_07", Vector3.zero);
        m_boult.SetSpriteName("sezi_01", new Vector3(0f, 120f, 0f));
        m_boult.SetSpriteName("sezi_07", new Vector3(0f, 120f, 0f));

        m_boult.SetSpriteName("sezi_02", new Vector3(0f, -64f, 0f));
        m_boult.SetSpriteName("sezi_07", new Vector3(0f, -114f, 0f));

        m_boult.SetSpriteName("sezi_03", new Vector3(0f, -62f, 0f));
        m_boult.SetSpriteName("sezi_07", new Vector3(0f, 80f, 0f));

        m_boult.SetSpriteName("sezi_04", new Vector3(0f, -80f, 0f));
        m_boult.SetSpriteName("sezi_07", new Vector3(0f, 40f, 0f));

        m_boult.SetSpriteName("sezi_05", new Vector3(0f, -40f, 0f));
        m_boult.SetSpriteName("sezi_07", Vector3.zero );

        m_boult.SetSpriteName("sezi_06", Vector3.zero);

        m_boult.SetSpriteName("sezi_07", Vector3.zero);
        m_boult.SetSpriteName("sezi_01", Vector3.zero);
        m_boult.SetSpriteName("sezi_07", Vector3.zero);
        m_boult.SetSpriteName("sezi_02", Vector3.zero);
        m_boult.SetSpriteName("sezi_07", Vector3.zero);
        m_boult.SetSpriteName("sezi_03", Vector3.zero);
        m_boult.SetSpriteName("sezi_07", Vector3.zero);
        m_boult.SetSpriteName("sezi_04", Vector3.zero);
        m_boult.SetSpriteName("sezi_07", Vector3.zero);
    }

    /// <summary>
    /// Frame list without positions, used while auto ride runs.
    /// </summary>
    void BuildSpriteList()
    {
        m_boult.ClearSpriteList();
        m_boult.SetSpriteName("sezi_07");
        m_boult.SetSpriteName("sezi_01");
        m_boult.SetSpriteName("sezi_07");
        m_boult.SetSpriteName("sezi_02");
        m_boult.SetSpriteName("sezi_07");
        m_boult.SetSpriteName("sezi_03");
        m_boult.SetSpriteName("sezi_07");
        m_boult.SetSpriteName("sezi_04");
        m_boult.SetSpriteName("sezi_07");
        m_boult.SetSpriteName("sezi_05");
        m_boult.SetSpriteName("sezi_07");
        m_boult.SetSpriteName("sezi_06");
    }

    void Update()
    {
        // Pumps Client.Instance every frame while this screen exists.
        Client.Instance.Update();
    }

    private void OnViewRules()
    {
        // Opening the rules hides the log panel; clicking again while the rules are shown does
        // nothing.
        if (!m_RuleTips.active)
        {
            m_LogUI.SetActive(false);
            m_RuleTips.SetActive(true);
        }
    }

    private void OnPlayBoult()
    {
        // Rolls are ignored until the recovery RefreshUI clears isStop.
        if (isStop)
            return;

        if (hp > 0)
        {
            // The dice, big boat and mode button stay disabled until a landing handler or
            // ShowAutoRideAward enables them again.
            CClientSendMessage.SendPlayBoult();
            m_boult.collider.enabled = false;
            m_bigBoat.collider.enabled = false;
            m_ChangeBtn.enable = false;
            Client.DoAutoBtnOpen(false);
        }
        else
        {
            // With no life left, a message box shows the diamond cost and sends a buy request only
            // if the player confirms.
            MessageBox box = new MessageBox();
            box.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_3055), Client.StoreHouseMgr.GetDiamondNumber()), this.gameObject, () =>
            {
                CClientSendMessage.SendBuyBoatHp();
            }, null);
        }
    }    

    /// <summary>
    /// One automatic roll: switches to the faster plain frame list and sends a roll, or tries to
    /// buy life when hp is 0.
    /// </summary>
    void AutoRide()
    {
        if (hp > 0)
        {
            m_boult.Stop();
            BuildSpriteList();
            speed = 0.5f;
            m_boult.collider.enabled = false;
            m_bigBoat.collider.enabled = false;
            CClientSendMessage.SendPlayBoult();
        }
        else
        {
            AutoBuyHp();
        }
    }

    void OnBuyHp()
    {
        // Does nothing when the five hearts are full or input is still blocked.
        if (hp >= 5 || isStop)
            return;

        MessageBox box = new MessageBox();
        box.Show(string.Format(CDataMgr.GetText(EClientText.E_CT_3055), Client.StoreHouseMgr.GetDiamondNumber()), this.gameObject, () =>
        {
            CClientSendMessage.SendBuyBoatHp();
        }, null);

    }

    void AutoBuyHp()
    {
        // Buys only if red diamonds cover the price. Otherwise auto buying stops, a running
        // auto-ride batch is told to end, and the cash screen opens.
        if (Client.RedDiamond >= Client.StoreHouseMgr.GetDiamondNumber())
        {
            isAutoBuyHp = true;
            CClientSendMessage.SendBuyBoatHp();
        }
        else
        {
            isAutoBuyHp = false;
            if (isAutoRide)
            {
                CClientSendMessage.SendAutherEndBatch();
            }
            CashController.goToCash(this.gameObject);
        }
    }

    void ResetHp(int count)
    {
        // Compared against the old hp before it is overwritten: hp 3 with count 2 gives true, and
        // count 3 gives false.
        bool hpSub = (hp - count) > 0;
        hp = count;
        // Only five hearts exist, so larger counts are clamped.
        if (hp > 5)
        {
            hp = 5;
        }
        for (int i = 0; i < 5; i++)
        {
            GameObject hpSp = m_HpSprite[i];
            if (i < hp)
            {
                hpSp.active = true;
            }
            else
            {
                hpSp.active = false;
            }
        }

        // While auto buying is on, each drop in life buys one back at once.
        if (isAutoBuyHp && hpSub)
        {
            AutoBuyHp();
        }

        // This call drives auto ride. Each ResetHp, including the one in GreenTipsAward after a
        // landing, starts the next roll until isAutoEnd is set.
        if (isAutoRide && !isAutoEnd)
        {
            AutoRide();
        }
    }

    void MoveBoat(int roomPos, int boultNum, int awardValue, int hpCount, int buff, int buffAward, int endBatch)
    {
        rideCount++;
        // Once isAutoEnd is set it stays set. An endBatch of 1 or reaching maxRideCount sets it
        // and also stops auto buying.
        if (!isAutoEnd)
        {
            if (endBatch == 1 || rideCount >= maxRideCount)
            {
                isAutoEnd = true;
                isAutoBuyHp = false;
            }
        }

        SetVisiableBoat(true);
        InitRoom(false);

        // Destination room for MoveBoatStep; the award texts below read its treasure line.
        destPos = roomPos;
        if (isAutoRide)
        {
            buildAwardTips(awardValue, buffAward);
        }
        else
        {
            buildAwardText(awardValue, hpCount, buffAward);
        }

        // The hearts are not redrawn here; ResetHp(hp) on landing shows the new count.
        if (hpCount != 0)
        {
            hp -= hpCount;
        }
        isBuffStatus = buff == 1 ? true : false;
        NGUITools.PlaySound(Resources.Load("Music/scene/Dice") as AudioClip, Helper.GetMusicEffectVal());
        // Example: boultNum 3 passes 5 to the dice animation, with a duration of 1 second, or 0.5
        // during auto ride. When the animation finishes, the boat starts stepping.
        m_boult.PlayOneMoment(1f * speed, boultNum * 2 - 1, () =>
        {
            MoveBoatStep();
        });
    }

    /// <summary>
    /// Moves the boat one room per tween and calls itself again through the tween's finish callback
    /// until boatPos equals destPos. destPos must therefore be a valid room number for stepping to
    /// stop.
    /// </summary>
    void MoveBoatStep()
    {
        // Orientation is set from the room being left, before boatPos advances.
        ReverseBoat();
        boatPos += 1;
        // Wraps past the last room: with N rooms, room N steps to room 1.
        if (boatPos > m_RoomSprite.Length)
        {
            boatPos = 1;
        }
        Vector3 targetPos = m_RoomSprite[boatPos - 1].transform.localPosition;
        TweenPosition tp = TweenPosition.Begin(m_boat, 1f * speed, targetPos);
        tp.method = UITweener.Method.Linear;
        tp.style = UITweener.Style.Once;
        // The finish callbacks are method names called on this object, so renaming MoveBoatStep,
        // ObtainAward or GreenTipsAward breaks the chain.
        tp.eventReceiver = this.gameObject;
        if (boatPos == destPos)
        {
            if (isAutoRide)
            {
                tp.callWhenFinished = "GreenTipsAward";
            }
            else
            {
                tp.callWhenFinished = "ObtainAward";
            }
        }
        else
        {
            tp.callWhenFinished = "MoveBoatStep";
        }        
    }

    /// <summary>
    /// Builds the manual-roll texts from the landing room's line. Add_a is a format template for
    /// the award, and hpCount chooses between Add_b and Add_c.
    /// </summary>
    void buildAwardText(int awardValue, int hpCount, int buffAward)
    {
        WDBSheetLine data = Client.StoreHouseMgr.GetTreasureLine(destPos);
        if (data != null)
        {
            if (awardValue == 0)
            {
                giftContent = data.GetData<string>(WDB_TreasureField.Add_a);
            }
            else
            {
                if (buffAward > 0)
                {
                    // Example: an award of 20 with buffAward 3 inserts "20X3=60" into the
                    // template.
                    string award = string.Format("{0}X{1}={2}", awardValue, buffAward, awardValue * buffAward);
                    giftContent = string.Format(data.GetData<string>(WDB_TreasureField.Add_a), award);
                }
                else
                {
                    giftContent = string.Format(data.GetData<string>(WDB_TreasureField.Add_a), awardValue);
                }
            }
            
            // A negative hpCount matches neither branch and keeps the previous hp text and colour.
            if (hpCount > 0)
            {
                isGreenColor = false;                
                hpContent = data.GetData<string>(WDB_TreasureField.Add_b);
            }
            if (hpCount == 0)
            {
                isGreenColor = true;                
                hpContent = data.GetData<string>(WDB_TreasureField.Add_c);
            }            
        }
    }

    /// <summary>
    /// Builds the one-line auto-ride tip from Typename1 and the award amount.
    /// </summary>
    void buildAwardTips(int awardValue, int buffAward)
    {
        WDBSheetLine data = Client.StoreHouseMgr.GetTreasureLine(destPos);
        if (data != null)
        {
            string award = "{0} X {1}";
            if (buffAward > 0)
            {
                // Example: an award of 20 with buffAward 3 shows 60, followed by the E_CT_3095
                // text. A zero or negative amount shows "X 1".
                awardValue = awardValue * buffAward;
                award += CDataMgr.GetText(EClientText.E_CT_3095);
            }
            if (awardValue > 0)
            {
                giftContent = string.Format(award, data.GetData<string>(WDB_TreasureField.Typename1), awardValue);
            }
            else
            {
                giftContent = string.Format("{0} X 1", data.GetData<string>(WDB_TreasureField.Typename1));
            }
        }
    }

    void BoatWaveEffect(GameObject sp)
    {
        Vector3 pos = sp.transform.localPosition;
        pos.y += 10f;
        TweenPosition tp = TweenPosition.Begin(sp, 0.5f, pos);
        tp.method = UITweener.Method.Linear;
        tp.style = UITweener.Style.PingPongLoop;

        sp.transform.localPosition = new Vector3(-135f, 30f, 0f);
    }

    void ReverseBoat()
    {
        // Does nothing while the boat is hidden.
        if (!m_boat.active)
            return;

        UISprite sp = m_boat.GetComponentsInChildren<UISprite>(true)[0];
        Vector3 scarePos = sp.transform.localScale;
        // Rooms 6 to 14 inclusive get a negative x scale and all others a positive one, so room 6
        // is mirrored and room 15 is not. The sign is flipped only when it is wrong, so repeated
        // calls leave it unchanged.
        if (boatPos >= reversPos[0] && boatPos <= reversPos[1])
        {
            if (scarePos.x > 0)
            {
                scarePos.x *= -1;
            }
        }
        else 
        {
            if (scarePos.x < 0)
            {
                scarePos.x *= -1;
            }
        }
        sp.transform.localScale = scarePos;
    }

    /// <summary>
    /// Showing the boat hides the circle. Hiding it puts the circle on the boat's room, which needs
    /// boatPos of at least 1.
    /// </summary>
    void SetVisiableBoat(bool visiable)
    {
        m_boat.SetActive(visiable);
        if (visiable)
        {
            m_circle.gameObject.active = false;
        }
        else
        {
            Vector3 pos = m_RoomSprite[boatPos - 1].transform.localPosition;
            m_circle.transform.localPosition = pos;
            m_circle.gameObject.active = true;
        }
    }

    /// <summary>
    /// Manual landing: marks the room and shows the award box. After it closes, the hearts are
    /// refreshed and input is enabled again, with a second box shown first when a buff was just
    /// gained.
    /// </summary>
    void ObtainAward()
    {
        InitRoom(true);
        StoreHouseBox box = new StoreHouseBox();
        string buffContent = string.Empty;
        box.Show(giftContent, hpContent, isGreenColor, this.gameObject, () =>
        {
            ResetHp(hp);
            giftContent = string.Empty;
            hpContent = string.Empty;
            StoreHouseBox box2 = new StoreHouseBox();
            // A buff counts as new when isBuffStatus is set but the buff icon is not showing yet;
            // only then is the Add_d text shown before input returns.
            if (isBuffStatus)
            {
                if (!m_Buff.active)
                {
                    WDBSheetLine data = Client.StoreHouseMgr.GetTreasureLine(destPos);
                    if (data != null)
                    {
                        buffContent = data.GetData<string>(WDB_TreasureField.Add_d);
                        box2.Show(buffContent, string.Empty, false, this.gameObject, () =>
                        {
                            m_boult.collider.enabled = true;
                            m_bigBoat.collider.enabled = true;
                            m_Buff.SetActive(true);
                            Client.DoAutoBtnOpen(true);
                            m_ChangeBtn.enable = true;
                        });
                    }
                }
                else 
                {
                    m_boult.collider.enabled = true;
                    m_bigBoat.collider.enabled = true;
                    Client.DoAutoBtnOpen(true);
                    m_ChangeBtn.enable = true;
                }
            }
            else
            {
                m_Buff.SetActive(false);
                m_boult.collider.enabled = true;
                m_bigBoat.collider.enabled = true;
                Client.DoAutoBtnOpen(true);
                m_ChangeBtn.enable = true;
            }
        });
    }

    /// <summary>
    /// Auto-ride landing: shows the award as a green floating tip without waiting for the player.
    /// ResetHp here starts the next roll unless the batch is ending.
    /// </summary>
    void GreenTipsAward()
    {
        InitRoom(true);
        ResetHp(hp);
        if (isBuffStatus)
        {
            if (!m_Buff.active)
            {
                m_Buff.SetActive(true);
            }
        }
        else
        {
            m_Buff.SetActive(false);
        }
        TextTip.Add("Prefab/UI/TextTipForStorehouse", this.gameObject, giftContent, Color.green, Vector3.zero, 24);
        giftContent = string.Empty;

        // Once the batch has ended, this landing tells the server to finish it.
        if (isAutoRide && isAutoEnd)
        {
            CClientSendMessage.SendAutherEndBatch();
        }
    }

    private void OnViewLog()
    {
        // Requests the log data and shows the panel; both log buttons share m_LogUI.
        CClientSendMessage.SendGetAutherAwardLog();
        m_LogUI.SetActive(true);
    }

    private void OnViewSumLog()
    {
        CClientSendMessage.SendGetAutherSumAwardLog();
        m_LogUI.SetActive(true);
    }

    /// <summary>
    /// Toggles auto buying; turning it on with no life left buys at once.
    /// </summary>
    private void OnAutoBuyHp()
    {
        if (isAutoBuyHp)
        {
            isAutoBuyHp = false;
        }
        else 
        {
            if (hp > 0)
            {
                isAutoBuyHp = true;
            }
            else
            {
                AutoBuyHp();
            }
        }        
    }

    private void OnStartAutoRide()
    {
        if (isStop)
            return;
        
        // A disabled dice collider means a roll is running, so a batch cannot start in the middle
        // of a roll.
        if (m_boult.collider.enabled)
        {
            m_ChangeBtn.enable = false;
            CClientSendMessage.SendAutherStartBatch();
            isAutoRide = true;
            isAutoBuyHp = true;
            isAutoEnd = false;
            rideCount = 0;
            // No roll limit applies until OnEndAutoRide or the server's end flag stops the batch.
            maxRideCount = int.MaxValue;
            AutoRide();
        }        
    }

    private void OnEndAutoRide()
    {
        if (isStop)
            return;

        // The current roll still finishes. ResetHp then starts no new roll, and GreenTipsAward
        // ends the batch.
        isAutoEnd = true;
    }

    private void OnAutoRideTen()
    {
        if (isStop)
            return;

        if (m_boult.collider.enabled)
        {
            rideCount = 0;
            m_ChangeBtn.enable = false;
            // MoveBoat stops the batch once rideCount reaches this configured number.
            maxRideCount = CPlayerConfig.StoreHouseAutoRideNum;
            CClientSendMessage.SendAutherStartBatch();
            isAutoRide = true;
            isAutoBuyHp = true;
            isAutoEnd = false;
            AutoRide();
        }
    }

    /// <summary>
    /// Leaves every auto-ride state, restores the manual frame list and speed, and enables input
    /// again; the award list is not read here.
    /// </summary>
    private void ShowAutoRideAward(System.Collections.Generic.List<S2CAuthurMapAward> awards)
    {
        isAutoRide = false;
        isAutoEnd = false;
        isAutoBuyHp = false;

        m_boult.Stop();
        BuildSpriteList_jump();
        speed = 1f;
        m_boult.collider.enabled = true;
        m_bigBoat.collider.enabled = true;
        Client.DoAutoBtnOpen(true);
        m_ChangeBtn.enable = true;
    }

    /// <summary>
    /// Switches mode: InitData blocks input again, then ChangeState is called, and isEasy selects
    /// the button caption and boat sprites before the board is reloaded for that mode.
    /// </summary>
    void OnChangeStatusClick()
    {
        InitData();
        Client.StoreHouseMgr.ChangeState();
        UILabel lbl = m_ChangeBtn.GetComponentsInChildren<UILabel>(true)[0];
        if (Client.StoreHouseMgr.isEasy)
        {
            lbl.text = CDataMgr.GetText(EClientText.E_CT_3175);
            // Sizes are written into localScale; for example, the easy small boat becomes 86 by
            // 67.
            ChangeSpriteName(m_littleBoat.GetComponent<UISprite>(), "littleboat", 86f, 67f);
            ChangeSpriteName(m_bigBoat.GetComponent<UISprite>(), "bigboat", 166f, 122f);
        }
        else
        {
            lbl.text = CDataMgr.GetText(EClientText.E_CT_3176);
            ChangeSpriteName(m_littleBoat.GetComponent<UISprite>(), "superlittleboat", 86f, 79f);
            ChangeSpriteName(m_bigBoat.GetComponent<UISprite>(), "superbigboat", 189f, 176f);
        }

        BoatStat data = Client.StoreHouseMgr.GetBoatStat();
        RefreshUI(data.isBuff, data.hp, data.room);

        // Forces the boat visible and the circle hidden, since RefreshUI alone does not clear a
        // marked room.
        m_boat.SetActive(true);
        m_LogUI.SetActive(false);
        m_circle.gameObject.active = false;
        InitRoom(false);

        CClientSendMessage.SendStoreHouseRecovery();
    }

    /// <summary>
    /// Overwrites x and y of the sprite's scale and keeps z.
    /// </summary>
    void ChangeSpriteName(UISprite sprite, string name, float x, float y)
    {
        sprite.spriteName = name;
        Vector3 localScale = sprite.transform.localScale;
        localScale.x = x;
        localScale.y = y;
        sprite.transform.localScale = localScale;
    }
}
