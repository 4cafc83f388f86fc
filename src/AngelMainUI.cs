/*
 * Drives the main angel screen. Awake sets up the angel buttons and power slots. While enabled, it
 * listens to client events: each GodPowerUpdate goes through Refresh, which rereads currencies,
 * chip count, slot items and angel active states. Before that, Refresh spawns a flying sprite for
 * each picked-up slot or a rising price label for each sold slot. Spawned effects stay in Effects
 * until DestroyEffects, which the navigation buttons call before hiding this screen. The fourth
 * angel button gives way to a separate call-up button whenever VIP allows buying or a free
 * call-up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class AngelMainUI : MonoBehaviour
{
    public Gold Ctrl_Gold;
    public Coin Ctrl_Coin;
    public Coin Ctrl_redCoin;
    public Chip Ctrl_Chip;
    public UIImageButton GodPowerBtn;
    /// 天界按钮
    public AngelMainAngelBtn[] Btns;
    /// 执法按钮
    public AngelMainShenLiBtn[] ShenLiBtn;
    /// 特效预制
    public GameObject PrefabSprSheni;
    public GameObject PrefabLblSheni;
    public GameObject MoveToObject;
    /// 移动界面
    public AngelBlessMovePanel PanelMove;

    public GameObject btnCallUp;

    /// <summary>
    /// Holds the GameObjects spawned by CreateSpr and CreateLbL until DestroyEffects; those sprites
    /// and labels also destroy themselves when their tween ends.
    /// </summary>
    private ArrayList Effects = new ArrayList();
    public Transform GodChipTo;

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Btns must have at least four entries. If either VIP check passes, the call-up button is
    /// shown and the fourth button's price and name are hidden; otherwise the reverse.
    /// </summary>
    void InitBtn4()
    {
        AngelMainAngelBtn btn = Btns[3];
        if (Client.VipMgr.CanBuyVocation() || Client.VipMgr.CanCallupGodFree())
        {
            btnCallUp.gameObject.SetActive(true);
            btnCallUp.GetComponent<AngelMainCallupBtn>().RefreshText();
            btn.mMoney.gameObject.SetActive(false);
            btn.mLblName.gameObject.SetActive(false);
        }
        else
        {
            btnCallUp.gameObject.SetActive(false);
            btn.mMoney.gameObject.SetActive(true);
            btn.mLblName.gameObject.SetActive(true);
        }
    }

    void OnEnable()
    {
        Singleton<Client>.Instance.DailyCountReset += OnDailyCountReset;
        Singleton<Client>.Instance.DailyCountUpdate += OnDailyCountUpdate;
        Singleton<Client>.Instance.DayCountUpdate += HandleDayCountUpdate;
        Singleton<Client>.Instance.GodPowerUpdate += new Client.OnGodPowerUpdate(OnGodPowerUpdate);
        Singleton<Client>.Instance.GodPowerChanged += new Client.OnGodPowerChanged(ChangeGodPower);
        
        
        // A null sequence spawns no effects; only the labels, slots and buttons are refreshed.
        Refresh(null,ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_NONE);
        // HideName runs before InitBtn4, so the fourth button's name and price end up in whatever
        // state InitBtn4 chooses.
        if (Btns[3] != null)
        {
            Btns[3].HideName();
        }
        // Each button that has a UIRadioUnactiveButton is reset to unchecked every time the screen
        // is enabled.
        for (int i = 0; i < Btns.Length; ++i)
        {
            UIRadioUnactiveButton btn = Btns[i].gameObject.GetComponent<UIRadioUnactiveButton>();
            if (btn != null)
            {
                btn.InitCheck(false);
            }
        }
        InitBtn4();
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.GodPowerUpdate -= new Client.OnGodPowerUpdate(OnGodPowerUpdate);
        Singleton<Client>.Instance.GodPowerChanged -= new Client.OnGodPowerChanged(ChangeGodPower);
        Singleton<Client>.Instance.DailyCountReset -= OnDailyCountReset;
        Singleton<Client>.Instance.DailyCountUpdate -= OnDailyCountUpdate;
        Singleton<Client>.Instance.DayCountUpdate -= HandleDayCountUpdate;
    }

    /// <summary>
    /// Each button gets the angel at the same index; slots are initialised and hidden until Refresh
    /// finds an item for them.
    /// </summary>
    private void Init()
    {
        for (int i = 0; i < Btns.Length; ++i)
        {
            if (Client.AngelMgr != null)
            {
                Angel angle = (Client.AngelMgr.GetAngel(i));
                if (angle != null)
                {
                    Btns[i].Init(angle,i);
                }
            }
        }

        for (int i = 0; i < ShenLiBtn.Length; ++i)
        {
            ShenLiBtn[i].Init();
            ShenLiBtn[i].gameObject.SetActive(false);
        }        
    }

    private void OnGodPowerUpdate(List<int> Seq, ENUM_ANGEL_OPERATE op)
    {
        Refresh(Seq,op);
    }

    public void RefreshMoney()
    {
        Ctrl_Coin.Money = Client.BlueDiamond;
        Ctrl_Gold.Money = Client.ClientRole.money;
        Ctrl_redCoin.Money = Client.RedDiamond;

        ChangeGodPower();
    }

    /// <summary>
    /// Spawns at the slot's world position under the move panel and copies the slot's animation
    /// when the prefixes differ. It flies to GodChipTo for quality 2; otherwise it flies to
    /// MoveToObject's local position plus its parent's local position.
    /// </summary>
    private void CreateSpr(int SeqId)
    {
        Vector3 frompos = ShenLiBtn[SeqId].gameObject.transform.position;
        GameObject obj = GameObject.Instantiate(PrefabSprSheni, frompos, Quaternion.identity) as GameObject;
        Transform trans = obj.transform;
        trans.parent = PanelMove.gameObject.transform;
        trans.position = frompos;
        trans.localScale = Vector3.one;
        AngelMainShenLiSpr moveSpr = obj.GetComponent<AngelMainShenLiSpr>();

        UISpriteAnimation_Ex sprite = ShenLiBtn[SeqId].GetSpriteAnimation();
        UISpriteAnimation_Ex target = obj.GetComponent<UISpriteAnimation_Ex>();
        if (target.namePrefix != sprite.namePrefix)
        {
            target.SetAnim(sprite.namePrefix, sprite.ColorSeq, sprite.Fps);
        }
        Vector3 localfromPos = obj.transform.localPosition;
        Vector3 localToPos = MoveToObject.transform.localPosition + MoveToObject.transform.parent.localPosition;
        if (ShenLiBtn[SeqId].Quality == 2)
        {
            moveSpr.Init(localfromPos, GodChipTo.localPosition);
        }
        else
        {
            moveSpr.Init(localfromPos, localToPos);
        }
        Effects.Add(obj);
    }

    /// <summary>
    /// Spawns under the slot's parent at the slot's local position, at scale 20, and rises 34
    /// units, so a slot at y 100 sends the label to y 134. The text is entry 5206 formatted with
    /// the item price; it stays as in the prefab when there is no item or no entry.
    /// </summary>
    private void CreateLbL(int SeqId)
    {
        Vector3 frompos = ShenLiBtn[SeqId].gameObject.transform.localPosition;

        GameObject obj = GameObject.Instantiate(PrefabLblSheni, frompos, Quaternion.identity) as GameObject;
        Transform trans = obj.transform;
        trans.parent = ShenLiBtn[SeqId].transform.parent;
        trans.localPosition = frompos;
        trans.localScale = (20) * Vector3.one;
        AngelmainShenLiLbL uilabel = obj.GetComponent<AngelmainShenLiLbL>();
        Vector3 localfromPos = new Vector3(frompos.x,frompos.y,frompos.z);
        Vector3 localToPos = new Vector3(localfromPos.x, localfromPos.y + 34, localfromPos.z);
        uilabel.Init(localfromPos, localToPos);
        UILabel lbl = obj.GetComponent<UILabel>();
        CItemData item = ShenLiBtn[SeqId].GetItem();
        if (item != null)
        {
            WDBSheetLine itemTableLine = CDataMgr.Text.GetData(5206);
            if (itemTableLine != null)
            {
                lbl.text = string.Format((string)itemTableLine.GetData(CClientTextTableField.m_nText), item.GetPrice());
            }
        }
        Effects.Add(obj);
    }

    /// <summary>
    /// Only pickup and sell spawn effects. Each id indexes ShenLiBtn, so it must be below that
    /// array's length.
    /// </summary>
    private void ShenLiEffect(List<int> Seq, ENUM_ANGEL_OPERATE op)
    {
        if (Seq == null)
            return;
        foreach(int SeqId in Seq)
         {
             if (op == ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_PICKUP)//执法显示
             {
                 CreateSpr(SeqId);
             }
             else if (op == ENUM_ANGEL_OPERATE.ENUM_ANGEL_OPEARTE_SELL)
             {
                 CreateLbL(SeqId);
             }
         }
    }

    private void Refresh(List<int> Seq,ENUM_ANGEL_OPERATE op)
    {
        if (Client.AngelMgr == null)
        {
            return;
        }
        if (Client.ClientRole == null)
        {
            return;
        }
         Ctrl_Coin.Money = Client.BlueDiamond;
         Ctrl_Gold.Money = Client.ClientRole.money;
         Ctrl_redCoin.Money = Client.RedDiamond;
         ChangeGodPower();

        // Effects are spawned before the slots are refreshed, so CreateSpr and CreateLbL still
        // read each slot's previous item and animation, such as the price of the item just sold.
        ShenLiEffect(Seq, op);
        // Each slot is hidden first and shown again only if AngelMgr has an item at that index;
        // its animation is replaced only when the effect name changes.
        for (int i = 0; i < ShenLiBtn.Length; ++i)
        {
            ShenLiBtn[i].gameObject.SetActive(false);
            CItemData item = Client.AngelMgr.GetItem(i);
            if (item != null)
            {
                ShenLiBtn[i].Index = i;
                ShenLiBtn[i].Quality = item.GetQuality();
                ShenLiBtn[i].gameObject.SetActive(true);
                ShenLiBtn[i].SetItem(item);
                UISpriteAnimation_Ex sprite = ShenLiBtn[i].GetSpriteAnimation();
                if (sprite.namePrefix != item.GodPowerData.GetEffectName())
                {
                    sprite.SetAnim(item.GodPowerData.GetEffectName(), item.GodPowerData.GetColorSeq(), item.GodPowerData.GetSpeed());
                }
            }
        }

        for (int i = 0; i < Btns.Length; ++i)
        {
            Angel angle = Client.AngelMgr.GetAngel(i);
            if (angle != null)
            {
                Btns[i].SetActive(angle.Active);
            }
        }
    }

    private void ChangeGodPower()
    {
        Ctrl_Chip.Money = Client.ClientRole.godpower_piece;
    }

    /// <summary>
    /// Destroys every stored effect and empties the list, so a second call does nothing.
    /// </summary>
    public void DestroyEffects()
    {
        for (int i = 0; i < Effects.Count; ++i)
        {
            if (Effects[i] != null)
            {
                GameObject.DestroyObject((GameObject)Effects[i]);
            }
        }
        Effects.Clear();
    }

    /// <summary>
    /// All three count handlers rerun InitBtn4: on a daily reset, and when the free call-up or
    /// NPC-enable counter changes.
    /// </summary>
    private void OnDailyCountReset()
    {
        InitBtn4();
    }

    void OnDailyCountUpdate(DailyCountEnum dlcEnum)
    {
        if (dlcEnum == DailyCountEnum.FREE_GOD_CALLUP)
        {
            InitBtn4();
        }
    }
    void HandleDayCountUpdate(DayCountEnum daycount)
    {
        if (daycount == DayCountEnum.GODPOWER_ENABLE_NPC)
        {
            InitBtn4();
        }
    }
}
