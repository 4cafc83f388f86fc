/*
 * Shows the pet that Client.PetMgr has chosen for viewing: name and quality coloured from the pet
 * and quality tables, four intelligence values with derived attributes, the level cap, a
 * description and an animated avatar. The Client events for equipping, selling, quality saving,
 * feeding and a general refresh all rebuild the panel through RefreshUI. Through EquipPet, these
 * events clear the panel instead when the pet id they carry is not positive. The avatar is created
 * lazily on first display and destroyed when the panel is disabled or cleared, so the next InitPet
 * makes a new one. Most other handlers open or close sub-panels or send follow and battle
 * requests.
 */
using UnityEngine;

public class PetUI : MonoBehaviour
{
    public UILabel m_PetName;
    public UILabel m_PetLevelLabel;
    public UILabel m_StrengthAttr;
    public UILabel m_BrainAttr;
    public UILabel m_StuntAttr;
    public UILabel m_LifeAttr;
    public UILabel m_StrengthIntel;
    public UILabel m_BrainIntel;
    public UILabel m_StuntIntel;
    public UILabel m_LifeIntel;
    public UILabel m_PetExplain;
    public UILabel m_LevelLimit;
    public UILabel m_Quality;

    public UILabel helpTipsLbl;
    public UILabel helpTitleLbl;

    public GameObject m_AvatarParent;
    public GameObject m_AvatarPrefab;

    PetAvatar avatar;
    public UITexture m_texture;

    public GameObject SellUI;
    public GameObject UpdateUI;
    public GameObject IntelligentUI;
    public GameObject TrainUI;
    public GameObject BattleBtn;
    public GameObject FollowBtn;
    public GameObject UpdateBtn;
    public GameObject IntelligentBtn;
    public GameObject SellBtn;

    public GameObject PetDetailAvatar;
    public GameObject helpTips;

    public GameObject SkillUI;
    public GameObject SkillBtn;
    /// <summary>
    /// Subscribes for the object's whole lifetime, and OnDestroy removes the same handlers. Removal
    /// with a fresh delegate works because C# delegates compare equal by target and method. PetSell
    /// is routed to EquipPet, so a sell notification refreshes or clears the panel by the pet id it
    /// carries.
    /// </summary>
    void Awake()
    {
        Client.Instance.EquipPet += new Client.OnEquipPet(EquipPet);
        Client.Instance.RefreshPetUI += RefreshUI;
        Client.Instance.PetSell += new Client.OnPetSell(EquipPet);
        Client.Instance.PetQualSave += new Client.OnPetQualSave(RefreshUI);
        Client.Instance.PetFeed += new Client.OnPetFeed(RefreshUI);
    }
    void OnDestroy()
    {
        Client.Instance.EquipPet -= new Client.OnEquipPet(EquipPet);
        Client.Instance.RefreshPetUI -= RefreshUI;
        Client.Instance.PetSell -= new Client.OnPetSell(EquipPet);
        Client.Instance.PetQualSave -= new Client.OnPetQualSave(RefreshUI);
        Client.Instance.PetFeed -= new Client.OnPetFeed(RefreshUI);
    }
    /// <summary>
    /// Destroying the avatar here means reopening the panel always builds a new avatar in InitPet.
    /// The parent is hidden as well, and InitPet re-activates it only when it creates the avatar.
    /// </summary>
    void OnDisable()
    {
        if (avatar != null)
        {
            Destroy(avatar.gameObject);
            avatar = null;
        }
        if (m_AvatarParent != null)
        {
            m_AvatarParent.SetActive(false);
        }
    }
    /// <summary>
    /// Takes the first UILabel and the first UISlicedSprite found under FollowBtn, inactive ones
    /// included, and sets the text and sprite for the two display states. Any other value leaves
    /// the button unchanged.
    /// </summary>
    private void SetDisPlayBtn(int display)
    {
        UILabel label = FollowBtn.GetComponentsInChildren<UILabel>(true)[0];
        UISlicedSprite btn = FollowBtn.GetComponentsInChildren<UISlicedSprite>(true)[0];
        //1,待命 0,跟随
        if (display == 0)
        {
            if (label != null)
            {
                label.text = CDataMgr.GetText(EClientText.E_CT_10702);
                btn.spriteName = "show";
            }
        }
        else if (display == 1)
        {
            if (label != null)
            {
                label.text = CDataMgr.GetText(EClientText.E_CT_5);
                btn.spriteName = "show_close";
            }
        }
    }
    /// <summary>
    /// 刷新UI
    /// </summary>
    private void RefreshUI()
    {
        // Apart from the table id, level and intelligence list, everything shown comes from the
        // pet's Pet_pet row.
        Pet pet = Client.PetMgr.GetViewPetItem();
        if (pet != null)
        {
            InitPet(pet);
            WDBSheetLine pLine = CDataMgr.Pet_pet.GetData(pet.PetDbID);
            string petName = pLine.GetData<string>(WDB_Pet_pet.petName);
            int quality = pLine.GetData<int>(WDB_Pet_pet.petQua);
            // The pet's quality indexes both the colour table and the Pet_quality sheet, so the
            // name and the quality label share one colour.
            string qualityColor = CItemProto.QuanlityColorString[quality];
            WDBSheetLine line = CDataMgr.Pet_quality.GetData(quality);
            if (line != null)
            {
                m_Quality.text = string.Format("[{0}]{1}[-]", qualityColor, line.GetData<string>(WDB_Pet_quality.Name));
            }
            string petExplain = pLine.GetData<string>(WDB_Pet_pet.pet);
            int maxLevel = pLine.GetData<int>(WDB_Pet_pet.levelMax);
            // The four ids decide which intelligence entries fill the strength, brain, stunt and
            // life rows. An id with no match in InteList leaves that row's previous text in place.
            int int1 = pLine.GetData<int>(WDB_Pet_pet.qua1);
            int int2 = pLine.GetData<int>(WDB_Pet_pet.qua2);
            int int3 = pLine.GetData<int>(WDB_Pet_pet.qua3);
            int int4 = pLine.GetData<int>(WDB_Pet_pet.qua4);
            foreach (IntelligentModel IM in pet.InteList)
            {
                if (IM.IntelID == int1)
                {
                    m_StrengthIntel.text = IM.IntelNum.ToString();

                    // Attribute is intelligence times level: IntelNum 12 at level 5 shows 60.
                    m_StrengthAttr.text = (IM.IntelNum * pet.Level).ToString();
                }
                if (IM.IntelID == int2)
                {
                    m_BrainIntel.text = IM.IntelNum.ToString();

                    m_BrainAttr.text = (IM.IntelNum * pet.Level).ToString();
                }
                if (IM.IntelID == int3)
                {
                    m_StuntIntel.text = IM.IntelNum.ToString();

                    m_StuntAttr.text = (IM.IntelNum * pet.Level).ToString();
                }
                if (IM.IntelID == int4)
                {
                    m_LifeIntel.text = IM.IntelNum.ToString();

                    // Life uses an extra factor of 3, so the same IntelNum 12 at level 5 shows
                    // 180.
                    m_LifeAttr.text = (IM.IntelNum * pet.Level *3).ToString();
                }
            }
            m_PetExplain.text = petExplain;
            m_PetName.text = string.Format("[{0}]{1}[-]", qualityColor, petName);
            m_PetLevelLabel.text = pet.Level.ToString();
            m_LevelLimit.text = string.Format(CDataMgr.GetText(EClientText.E_CT_10632), maxLevel);
            // The action buttons depend on whether the viewed pet is the equipped one. The
            // equipped pet gets the upgrade, intelligence, follow and skill buttons; any other pet
            // gets only the battle button. Sell is shown in both cases.
            if (Client.PetMgr.ViewItemID == Client.PetMgr.CurEquipItemID)
            {
                BattleBtn.SetActive(false);
                UpdateBtn.SetActive(true);
                IntelligentBtn.SetActive(true);
                FollowBtn.SetActive(true);
                SkillBtn.SetActive(true);
                SetDisPlayBtn(Client.PetMgr.DisplayPet);
            }
            else
            {
                BattleBtn.SetActive(true);
                UpdateBtn.SetActive(false);
                IntelligentBtn.SetActive(false);
                FollowBtn.SetActive(false);
                SkillBtn.SetActive(false);
            }
            SellBtn.SetActive(true);
        }
        else
        {
            // With no pet to view, every action button is hidden and the labels fall back to
            // placeholders.
            BattleBtn.SetActive(false);
            UpdateBtn.SetActive(false);
            IntelligentBtn.SetActive(false);
            FollowBtn.SetActive(false);
            SellBtn.SetActive(false);
            SkillBtn.SetActive(false);
            // Quality is reset here because ClearUI does not touch m_Quality.
            m_Quality.text = "-";
            ClearUI();
        }
    }
    /// <summary>
    /// Looks up the model by the pet row's modelID; if the manager has no model for it, nothing
    /// changes and any existing avatar keeps its current animation. The avatar and its texture link
    /// are built only once, and later calls just replay the animation on the same avatar with the
    /// model's Before and After values.
    /// </summary>
    private void InitPet(Pet pet)
    {
        WDBSheetLine pLine = CDataMgr.Pet_pet.GetData(pet.PetDbID);
        int modelID = pLine.GetData<int>(WDB_Pet_pet.modelID);
        ModelPlayer m = Client.PetMgr.GetPetModel(modelID);
        if (m != null)
        {
            string ActionClip = Client.PetMgr.GetActorClipByID(modelID);
            if (avatar == null)
            {
                m_AvatarParent.SetActive(true);
                GameObject child = NGUITools.AddChild(m_AvatarParent, m_AvatarPrefab);
                avatar = child.GetComponent<PetAvatar>();
                avatar.m_avatarTexture = m_texture;
            }
            avatar.PlayAnimation(modelID, ActionClip, m.Before, m.After, 1f);
        }
    }
    /// <summary>
    /// 设置注灵注智装备回调
    /// </summary>
    /// <param name="PetID">宠物ID</param>
    private void EquipPet(int PetID, int displayPet, long roleid)
    {
        // A positive id rebuilds the panel from the viewed pet; zero or less clears it.
        if (PetID > 0)
        {
            RefreshUI();
        }
        else
        {
            ClearUI();
        }
    }
    /// <summary>
    /// 清除宠物信息
    /// </summary>
    private void ClearUI()
    {
        // Resets every text field that RefreshUI fills except quality, using dashes for numbers
        // and empty text for the description and level cap.
        m_PetName.text = string.Format(CDataMgr.GetText(EClientText.E_CT_10712));
        m_PetLevelLabel.text = "-";
        m_StrengthAttr.text = "-";
        m_BrainAttr.text = "-";
        m_StuntAttr.text = "-";
        m_LifeAttr.text = "-";
        m_StrengthIntel.text = "-";
        m_BrainIntel.text = "-";
        m_StuntIntel.text = "-";
        m_LifeIntel.text = "-";
        m_PetExplain.text = string.Empty;
        m_LevelLimit.text = string.Empty;
        // This destroys the avatar's GameObject; the next InitPet builds a fresh one.
        if (avatar != null)
        {
            Destroy(avatar.gameObject);
            avatar = null;
        }
    }

    /// <summary>
    /// Places now within the low..high range by fraction and returns the colour string for its
    /// band: up to 30% gives quality 2, up to 55% gives 3, up to 75% gives 4, up to 90% gives 5,
    /// and anything above gives 6. Example with low 10 and high 30: now 16 sits at the 30% mark (10
    /// + 6) and gives 2, while now 25 sits at 75% (10 + 15) and gives 4. If high equals low, any
    /// now at or below low gives 2 and anything above gives 6.
    /// </summary>
    public static string GetIntelQual(int low, int high, int now)
    {
        int qual = 0; //白
        int one_part = high - low;
        if (now <= low + one_part * 0.3) //白
        {
            qual = 2;
        }
        else if (now <= low + one_part * 0.55) //绿
        {
            qual = 3;
        }
        else if (now <= low + one_part * 0.75) //蓝
        {
            qual = 4;
        }
        else if (now <= low + one_part * 0.9) //紫
        {
            qual = 5;
        }
        else //金
        {
            qual = 6;
        }
        return CItemProto.QuanlityColorString[qual];
    }
    //设置跟随
    private void OnPetDisPlay()
    {
        // The button state is read from Client.PetMgr.DisplayPet immediately after the request is
        // sent.
        CClientSendMessage.SendPetFollow();
        SetDisPlayBtn(Client.PetMgr.DisplayPet);
    }
    //设置宠物
    private void OnBattle()
    {
        // Sends the item id of the pet currently viewed.
        CClientSendMessage.SendPetDomest(Client.PetMgr.ViewItemID);
    }
    //放生
    private void OnSell()
    {
        SellUI.SetActive(true);
    }
    private void OnOpenSell()
    {
        Client.DoUINodeShow("SellUI",true);
    }
    private void OnUpdate()
    {
        UpdateUI.SetActive(true);
    }
    private void OnCloseUpdate()
    {
        UpdateUI.SetActive(false);
        // Closing the upgrade panel also hides the detail avatar.
        PetDetailAvatar.SetActive(false);
    }
    private void OnIntelligent()
    {
        IntelligentUI.SetActive(true);
    }
    private void OnCloseIntelligent()
    {
        IntelligentUI.SetActive(false);
    }
    private void OnTrain()
    {
        TrainUI.SetActive(true);
    }
    private void OnCloseTrain()
    {
        TrainUI.SetActive(false);
    }
    private void OnTipsLbl()
    {
        // Joins four text entries with line breaks into a single help body.
        helpTipsLbl.text = CDataMgr.GetText(10640) + 
            "\n" + CDataMgr.GetText(10641) + 
            "\n" + CDataMgr.GetText(10642) +
            "\n" + CDataMgr.GetText(10643);       
        helpTitleLbl.text =  CDataMgr.GetText(EClientText.E_CT_7297);
    }
    private void OnClickTips()
    {
        helpTips.gameObject.SetActive(false);
    }
    private void OnSkill()
    {
        SkillUI.SetActive(true);
        // Opening the skill panel hides this one.
        this.gameObject.SetActive(false);
    }
}
