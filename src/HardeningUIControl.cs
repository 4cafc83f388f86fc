/*
 * Drives an upgrade panel that shows up to five progress markers, the gold and star cost read from
 * a data table row for the current stage, and a sprite animation that uses the second clip only at
 * stage 5. OnEnable subscribes to three Client events and OnDisable removes them. A play starts in
 * OnHardening or tenTime, which resume the paused clip and start a timer. Update polls that timer;
 * once it has run for the clip length, Update shows the first frame again and calls
 * CClientSendMessage.SendHardening, or SendHardening10 in batch mode. The Hardening event handler
 * then redraws markers and costs, stores the new stage, spawns a floating result label and reloads
 * the clip. State shared with other code lives in Client (enchantProcess, countTime) and
 * Client.CryStalMgr (enchantCallUp, IsArmmurAnimPause).
 */
using UnityEngine;
using System.Collections;
using System;
using EasyMotion2D;
using System.Collections.Generic;
using net_protocol;

public class HardeningUIControl : MonoBehaviour 
{
    public GameObject HardeningAvatar;
    public SpriteAnimation anim;
    /// <summary>
    /// mClips1 is used while enchantProcess is not 5, and mClips2 when it is 5.
    /// </summary>
    private SpriteAnimationClip mClips1;

    private SpriteAnimationClip mClips2;

    public UIImageButton CallUpBtn;

    public GameObject[] m_processSprite;

    public UILabel goldCost, starCost;

    public GameObject PrefabLblHardening;

    public GameObject CallUpButton;

    /// <summary>
    /// True from OnHardening10 until OnEnchantRefineBatchEnd. While set, OnHardening is ignored and
    /// Update uses the batch send path.
    /// </summary>
    private bool mStartBatch = false;

    /// <summary>
    /// Set when a play starts and cleared by isplaying once mDelta reaches clipLen.
    /// </summary>
    private bool isPlayAnim = false;

    private float mDelta = 0.0f;

    private float clipLen;


    void OnEnable()
    {

        // enchantCallUp 1 shows the stored stage and 2 forces the full five-marker stage; any
        // other value leaves the markers and costs as they are.
        if (Client.CryStalMgr.enchantCallUp == 1)
        {
            RefreshProcess(Singleton<Client>.Instance.enchantProcess);

            RefreshCost(Singleton<Client>.Instance.enchantProcess);
        }
        else if (Client.CryStalMgr.enchantCallUp == 2)
        {
            RefreshProcess(5);

            RefreshCost(5);
        }

        if (Client.VipMgr.CanEnchant())
        {
            CallUpButton.SetActive(true);
        }
        else
        {
            CallUpButton.SetActive(false);
        }

        // Each subscription is removed in OnDisable, so a hidden panel gets no server callbacks.
        Singleton<Client>.Instance.Hardening += Hardening;
        Singleton<Client>.Instance.EnchantPower += CallUp;
        Singleton<Client>.Instance.EnchantRefineBatchEnd += OnEnchantRefineBatchEnd;
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.Hardening -= Hardening;
        Singleton<Client>.Instance.EnchantPower -= CallUp;
        Singleton<Client>.Instance.EnchantRefineBatchEnd -= OnEnchantRefineBatchEnd;

        // Stops a running batch, so the repeating tenTime calls do not outlive the panel.
        OnEnchantRefineBatchEnd();
    }

    void OnDestroy()
    {
        if (HardeningAvatar != null)
        {
            Helper.SetGameObjVisibleIfNot(HardeningAvatar, false);
        }
    }

    void Start()
    {
        if (Client.CryStalMgr.enchantCallUp == 1)
        {
            RefreshProcess(Singleton<Client>.Instance.enchantProcess);

            RefreshCost(Singleton<Client>.Instance.enchantProcess);
        }
        else if (Client.CryStalMgr.enchantCallUp == 2)
        {
            RefreshProcess(5);

            RefreshCost(5);
        }

        // Clips must be loaded before PlayFirstFrame, which plays them by name.
        InitClips();

        PlayFirstFrame();
    }

    /// <summary>
    /// Shows the first process markers and hides the rest. For example, 3 shows entries 0 to 2 and
    /// hides 3 and 4. Zero or less hides all, and 5 or more shows all. m_processSprite must hold at
    /// least five entries.
    /// </summary>
    void RefreshProcess(int process)
    {
        for (int i = 0; i < 5 ; i++)
        {
            GameObject processSprite = m_processSprite[i];

            if (i < process)
            {
                processSprite.active = true;
            }
            else
            {
                processSprite.active = false;
            }
        }
    }

    void RefreshCost(int process)
    {
        // The table row is keyed by stage; when no row exists, both labels keep their previous
        // text.
        WDBSheetLine pWdbLine = CDataMgr.Enchant_Progress.GetData(process);
        if (pWdbLine != null)
        {
            int costGold = pWdbLine.GetData<int>(WDB_Enchant_Progress.Expend);

            int costStar = pWdbLine.GetData<int>(WDB_Enchant_Progress.Expend_1);

            goldCost.text = costGold.ToString();

            starCost.text = costStar.ToString();
        }
    }

     void InitClips()

    {
        string ClipsName1 = "Assets/Resources/Effects/UI/ui_chuizi.asset";

        mClips1 = Singleton<Client>.Instance.BundleManager.LoadBundleResource(ClipsName1, string.Empty, true, typeof(UnityEngine.Object)) as SpriteAnimationClip;

        string ClipsName2 = "Assets/Resources/Effects/UI/ui_chuizi_02.asset";

        mClips2 = Singleton<Client>.Instance.BundleManager.LoadBundleResource(ClipsName2, string.Empty, true, typeof(UnityEngine.Object)) as SpriteAnimationClip;

        // If either asset fails to load, anim and clipLen are left unchanged.
        if (mClips1 == null || mClips2 == null)
        {
            return;
        }

        anim.Stop();

        // Clearing first ensures the animation holds exactly one clip, chosen by the stored stage.
        if (anim.GetClipCount()!=0)
        {
            anim.Clear();
        }

        if (anim.GetClipCount() == 0 && Singleton<Client>.Instance.enchantProcess != 5)
        {
            anim.AddClip(mClips1);
        }

        if (anim.GetClipCount() == 0 && Singleton<Client>.Instance.enchantProcess == 5)
        {
            anim.AddClip(mClips2);
        }

        // The play timer always uses mClips1's length, even when mClips2 is the loaded clip.
        clipLen = mClips1.length;
    }

    /// <summary>
    /// Resumes the paused clip for the current stage and clears the pause flag, so Update can
    /// detect when the play ends.
    /// </summary>
    public void RefreshAvatar()
    {
        if (Singleton<Client>.Instance.enchantProcess != 5)
        {
            anim.Resume(mClips1.name);
        }

        if (Singleton<Client>.Instance.enchantProcess == 5)
        {
            anim.Resume(mClips2.name);
        }
        

        // The sound coroutine waits 0.6 seconds before playing, so the sound starts partway into
        // the animation.
        StartCoroutine("PlayMusic");

        Client.CryStalMgr.IsArmmurAnimPause = false;
    }
    
    IEnumerator PlayMusic()
    {

        yield return new WaitForSeconds(0.6f);

        NGUITools.PlaySound(Resources.Load("Music/scene/chui") as AudioClip, Helper.GetMusicEffectVal());

    }

    void Update()
    {
        // Runs once per play: PlayFirstFrame sets IsArmmurAnimPause back to true, so this branch
        // stays off until the next play starts.
        if (!isplaying() && !Client.CryStalMgr.IsArmmurAnimPause)
        {
            anim.Stop();

            PlayFirstFrame();

            if (!mStartBatch)
            {
                CClientSendMessage.SendHardening();
            }
            else
            {
                // Each finished batch play increments countTime and sends once. When the count
                // goes from 9 to 10, the batch ends here, and tenTime would also end it on its
                // next call.
                if (Singleton<Client>.Instance.countTime <= 10)
                {
                    Singleton<Client>.Instance.countTime++;

                    CClientSendMessage.SendHardening10();

                    if (Singleton<Client>.Instance.countTime == 10)
                    {
                        OnEnchantRefineBatchEnd();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Advances the play timer by frame time. For example, with clipLen 1.2 at 60 frames per second
    /// it returns true for about 72 frames, then returns false once and resets.
    /// </summary>
    bool isplaying()
    {
        if (isPlayAnim)
        {
            mDelta += Time.deltaTime;
            if (mDelta >= clipLen)
            {
                mDelta = 0;
                isPlayAnim = false;
                return false;
            }
            else
                return true;
        }
        return false;
    }


    /// <summary>
    /// Play followed by Pause leaves the clip held on its first frame. Setting the flag marks the
    /// animation as idle.
    /// </summary>
    void PlayFirstFrame()
    {
        if (Singleton<Client>.Instance.enchantProcess!= 5)
        {
            anim.Play(mClips1.name);

            anim.Pause(mClips1.name);
        }

        if (Singleton<Client>.Instance.enchantProcess == 5)
        {
            anim.Play(mClips2.name);

            anim.Pause(mClips2.name);
        }
        
        Client.CryStalMgr.IsArmmurAnimPause = true;
    }
    

    void Hardening(int process,int issuc, List<PBAward> awards)
    {

        // A success while the stage display is forced to five switches back to mode 1, so later
        // refreshes use the stored stage.
        if (issuc == 1 && Client.CryStalMgr.enchantCallUp == 2)
        {
            Client.CryStalMgr.enchantCallUp = 1;
        }

        RefreshProcess(process);

        RefreshCost(process);

        // The stage is stored before InitClips and PlayFirstFrame, because both of them pick the
        // clip from it.
        Singleton<Client>.Instance.enchantProcess = process;

        CreateLbL(issuc, awards);

        InitClips();

        PlayFirstFrame();
    }

    /// <summary>
    /// Ignored during a batch or while a play is already running, which is when the pause flag is
    /// false.
    /// </summary>
    void OnHardening()
    {
        if (!mStartBatch && Client.CryStalMgr.IsArmmurAnimPause)
        {
            Client.CryStalMgr.IsArmmurAnimPause = false;
            
            RefreshAvatar();

            isPlayAnim = true;
        }
    }

    void OnHardening10()
    {
        if (!mStartBatch)
        {
            Singleton<Client>.Instance.countTime = 0;

            // The first tenTime call comes after 0.5 seconds and then repeats every 1.7 seconds,
            // until the batch is cancelled.
            InvokeRepeating("tenTime", 0.5f, 1.7f);

            mStartBatch = true;
        }
    }

    /// <summary>
    /// Ends the batch once ten sends are counted; otherwise it starts the next play.
    /// </summary>
    void tenTime()
    {
        if (Singleton<Client>.Instance.countTime >= 10)
        {
            OnEnchantRefineBatchEnd();
        }
        else
        {
            RefreshAvatar();

            isPlayAnim = true;
        }
    }

    void OnEnchantRefineBatchEnd()
    {
        // Does nothing unless a batch is repeating. CancelInvoke with no argument cancels every
        // pending Invoke on this component.
        if (IsInvoking("tenTime"))
        {
            CancelInvoke();

            mStartBatch = false;
        }
    }

    /// <summary>
    /// Type 2 forces the five-marker display and type 1 shows the given stage; other types only
    /// reload the clip and the first frame. Client.enchantProcess is not changed here.
    /// </summary>
    void CallUp(int process, int enchantPower, int type)
    {
        if (type == 2)
        {
            RefreshProcess(5);

            RefreshCost(5);

            Client.CryStalMgr.enchantCallUp = 2;
        }
        else if(type ==1)
        {
            RefreshProcess(process);

            RefreshCost(process);

            Client.CryStalMgr.enchantCallUp = 1;
        }

        InitClips();

        PlayFirstFrame();
    }

    void CreateLbL(int issuc ,List<PBAward> awards)
    {
        // The label is parented to this panel at local position (50, 5, 0), scaled by 20, and
        // moved by Crystallbl from there to (50, 105, 0).
        Vector3 pos = new Vector3(50, 5, 0);

        GameObject lb = Instantiate(PrefabLblHardening, pos, Quaternion.identity) as GameObject;
       
        Transform select = lb.transform;
        select.parent = gameObject.transform;
        select.localPosition = pos;
        select.localScale = 20 * Vector3.one;

        Crystallbl moveTo = lb.GetComponent<Crystallbl>();

        Vector3 from = new Vector3(pos.x, pos.y, pos.z);
        Vector3 to = new Vector3(from.x, from.y + 100, from.z);

        moveTo.Init(from, to);

        UILabel lbl = lb.GetComponent<UILabel>();

        // Each award overwrites the label text, so the last award of type 2 or 3 decides what is
        // shown. Type 2 formats param1 directly, and type 3 looks up the item and colours its name
        // by quality. An empty list shows a fixed text.
        if (awards.Count != 0)
        {
            foreach (PBAward pba in awards)
            {
                if (pba != null)
                {
                    if (pba.type == 2)
                    {
                        lbl.text = string.Format(CDataMgr.GetText(EClientText.E_CT_10611), pba.param1.ToString()).ToString();
                    }
                    else if (pba.type == 3)
                    {
                        WDBSheetLine pWdbLine = CDataMgr.Item.GetData((Int32)pba.param1);

                        if (pWdbLine != null)
                        {
                            int ntype = pWdbLine.GetData<int>(CItemTableField.Quality);

                            string qcolor = CItemProto.QuanlityColorString[ntype];

                            string item = "[" + qcolor + "]" + pWdbLine.GetData<string>(CItemTableField.ItemName);

                            lbl.text = string.Format(CDataMgr.GetText(EClientText.E_CT_10612), item).ToString();
                        }
                    }
                }
            }
        }
        else
        {
            lbl.text = string.Format(CDataMgr.GetText(EClientText.E_CT_10624));
        }
    }
}
