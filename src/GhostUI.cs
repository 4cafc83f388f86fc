/*
 * Main ghost screen for the equipped ghost, showing its name, level, quality, quality-tinted
 * backgrounds, an animated avatar and a display toggle button. Client's EquipGhost event refreshes
 * the screen on true and clears it on false. SoulDisplay updates the toggle. Start reports to
 * Client.DoEquipGhost whether a ghost is currently equipped. Sub-panels are loaded from
 * Resources/Prefab/UI/Ghost by name and attached under the GhostInfoUI inside info. Update ticks
 * the Client every frame.
 */
using UnityEngine;

public class GhostUI : MonoBehaviour {

    public GameObject info;

    public UILabel m_GhostName;
    public GameObject m_GhostLevelLabel;
    public GameObject m_GhostQualityLabel;
    public UILabel m_GhostLevel;
    public UILabel m_GhostQuality;

    public GameObject m_AvatarParent;
    public GameObject m_AvatarPrefab;

    /// <summary>
    /// Created on the first InitGhost that finds a model, then reused for every later ghost.
    /// </summary>
    private GhostAvatar avatar;
    public GameObject AccretAwardUI;

    public UISprite m_BackGround_1;
    public UISprite m_BackGround_2;

    public UITexture m_texture;
    public GameObject DisplaySoul;

    void Awake()
    {
        Singleton<Client>.Instance.EquipGhost += EquipGhost;
        Singleton<Client>.Instance.SoulDisplay += OnSoulDisplay;
    }

    void Start()
    {
        Client.DoEquipGhost(Client.GhostMar.GetEquipGhostItem() != null);
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.EquipGhost -= EquipGhost;
        Singleton<Client>.Instance.SoulDisplay -= OnSoulDisplay;

        avatar = null;
    }

    /// <summary>
    /// Display value 0 shows text 10328 with sprite "show", and 1 shows text 10329 with
    /// "show_close". Any other value activates the button without changing it. The first label and
    /// sliced sprite among children are used, inactive ones included.
    /// </summary>
    void SetDisPlayBtn(int display)
    {
        DisplaySoul.SetActive(true);
        UILabel lbl = DisplaySoul.GetComponentsInChildren<UILabel>(true)[0];
        UISlicedSprite sprite = DisplaySoul.GetComponentsInChildren<UISlicedSprite>(true)[0];
        if (display == 0)
        {
            if (lbl != null)
            {
                lbl.text = CDataMgr.GetText(EClientText.E_CT_10328);
                sprite.spriteName = "show";
            }
        }
        else if (display == 1)
        {
            if (lbl != null)
            {
                lbl.text = CDataMgr.GetText(EClientText.E_CT_10329);
                sprite.spriteName = "show_close";
            }
        }
    }

	void RefreshUI()
    {
        CItem item = Client.GhostMar.GetEquipGhostItem();
        if (null != item)
        {
            InitGhost(item);

            m_GhostName.text = item.ConstGhost.GetName();
            m_GhostLevelLabel.SetActive(true);
            m_GhostQualityLabel.SetActive(true);
            m_GhostLevel.text = item.MutableGhost.Level.ToString();

            string color = WDB_GhostColor.GetGhostTameColor(item.ConstGhost.GetQualityLevel());
            Color qualityColor = NGUITools.ParseColor(color, 0);
            m_GhostQuality.text = GhostManager.FormatQuality(item.MutableGhost.QualityValue);
            m_GhostQuality.color = qualityColor;

            // Alpha is level * 10 + 30, capped at 100, then divided by 100. Level 3 gives 0.6, and
            // level 7 or higher gives 1.0.
            int s = item.ConstGhost.GetQualityLevel() * 10+30;
            if (s > 100) s = 100;
            qualityColor.a = s/100f;
            m_BackGround_1.color = qualityColor;
            m_BackGround_2.color = qualityColor;

            // The display toggle appears only for quality level 6 or higher and takes its state
            // from GhostMar.DisplaySoul.
            DisplaySoul.SetActive(false);
            if (item.ConstGhost.GetQualityLevel() >= 6)
                SetDisPlayBtn(Client.GhostMar.DisplaySoul);
        }
        else
        {
            ClearUI();
        }
    }

    void InitGhost(CItem item)
    {
        ModelPlayer player = Client.GhostMar.GetMonsterModel(item.ConstGhost.GetMonsterID());
        if (player != null)
        {
            string actor = Client.GhostMar.GetActorClipByID(player.Actor);
            // The avatar is added under m_AvatarParent only once and is given m_texture to render
            // into.
            if (avatar == null)
            {
                GameObject obj = NGUITools.AddChild(m_AvatarParent, m_AvatarPrefab);
                avatar = obj.GetComponent<GhostAvatar>();
                avatar.m_avatarTexture = m_texture;
            }
            avatar.PlayAnimation(item.ConstGhost.GetID(), actor, player.Before, player.After, item.ConstGhost.GetShow());
        }
    }

    void EquipGhost(bool equipFlag)
    {
        if (true == equipFlag)
        {
            RefreshUI();
        }
        else
        {
            ClearUI();
        }
    }

    /// <summary>
    /// The avatar object is kept and only its animation is cleared. The name shows text 7139 and
    /// both backgrounds turn gray.
    /// </summary>
    void ClearUI()
    {
        if(avatar != null)
            avatar.ClearAnimation();

        m_GhostName.text = CDataMgr.GetText(7139);

        m_GhostLevel.text = string.Empty;
        m_GhostQuality.text = string.Empty;
        m_GhostLevelLabel.SetActive(false);
        m_GhostQualityLabel.SetActive(false);

        m_BackGround_1.color = Color.gray;
        m_BackGround_2.color = Color.gray;
        DisplaySoul.SetActive(false);
    }

    void Update()
    {
        // The Client singleton is ticked from here only while this object is active.
        Client.Instance.Update();
    }

    public void OpenGhostDetailUI()
    {
        OpenGhostPrefab("GhostDetailUI", SUI_SelectUIType.SUI_GhostDetailUI);
    }

    public void OpenGhostHeritageUI()
    {
        OpenGhostPrefab("GhostHeritageUI", SUI_SelectUIType.SUI_GhostHeritageUI);
    }

    void OpenGhostTameUI()
    {
        OpenGhostPrefab("GhostTameUI", SUI_SelectUIType.SUI_GhostTameUI);
    }

    void OpenGhostAccretaUI()
    {
        OpenGhostPrefab("GhostAccretaUI", SUI_SelectUIType.SUI_GhostAccretaUI);
    }

    void OpenGhostMergeUI()
    {
        OpenGhostPrefab("GhostMergeUI", SUI_SelectUIType.SUI_GhostMergeUI);
    }

    void OpenGhostPrefab(string prefabName, SUI_SelectUIType type)
    {
        // Only the detail panel may open without an equipped ghost. Every other panel logs and
        // returns.
        if (type != SUI_SelectUIType.SUI_GhostDetailUI && Client.GhostMar.GetEquipGhostItem() == null)
        {
            Debug.Log("None EquipGhost!!!");
            return;
        }

        info.SetActive(true);
        GameObject obj = (Resources.Load("Prefab/UI/Ghost/" + prefabName)) as GameObject;
        if (obj != null)
        {
            // The first GhostInfoUI under info, inactive ones included, becomes the parent of the
            // new panel.
            GhostInfoUI ghostInfoUI = info.GetComponentsInChildren<GhostInfoUI>(true)[0];
            if (ghostInfoUI != null)
            {
                obj = NGUITools.AddChild(ghostInfoUI.gameObject, obj);
                if (type == SUI_SelectUIType.SUI_GhostAccretaUI)
                {
                    GhostAccretaUIController con = obj.GetComponent<GhostAccretaUIController>();
                    if (con != null)
                    {
                        // The accreta panel gets its award UI before the re-enable below, so its
                        // OnEnable can use it.
                        con.AwardUI = AccretAwardUI.GetComponent<GhostAccretaAwardUIController>();
                    }
                }
                // Turning the new instance off and on runs its OnDisable and OnEnable again after
                // the fields above are set.
                obj.SetActive(false);
                obj.SetActive(true);
            }
        }
    }

    void OnViewGod()
    {
        // The flag is set before the "Angel" level loads so that the loaded scene can read it.
        Client.AngelMgr.IsOpenGodBag = true;
        Client.Instance.AsyncLoadLevel("Angel", EClientState.E_CS_Angel);
    }

    void OnGhostDisPlay()
    {
        // 1 - DisplaySoul flips 0 and 1. The button changes only when the SoulDisplay event comes
        // back through OnSoulDisplay.
        CClientSendMessage.SendSoulDisplay(1 - Client.GhostMar.DisplaySoul);
    }

    void OnSoulDisplay(int display)
    {
        SetDisPlayBtn(display);
    }
}
