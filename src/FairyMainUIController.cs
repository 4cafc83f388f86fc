/*
 * Fills the fairy equipment page from the fairies in bag order and turns the page control to page
 * 0. This happens on Awake and again on each sprite update while the UI is enabled.
 */
using UnityEngine;
using System.Collections;

public class FairyMainUIController : MonoBehaviour {

	public int pageSize;
	public float turnButtonSpace;

	public GameObject rolePagePrefeb;
	public GameObject bagUI;
	public GameObject detailUI;
	public GameObject CultivateSprite;
	public RoleAvatar role_avatar;
	public AudioClip equipOnSound;
	public AudioClip equipOffSound;

    public GameObject sprite_avatar;

    public GameObject m_FairyPage;

	void AddSpriteUI(CFairy fairy) {
		SpriteEquipController fairyPage = m_FairyPage.GetComponent<SpriteEquipController>();
        fairyPage.Init(fairy);
		fairyPage.SetSoundEffect(equipOnSound, equipOffSound);
    }

    void AddSpritesUI() {
		// Every fairy is passed to the same SpriteEquipController on m_FairyPage, together with
		// the equip sounds, in the order GetFairyOrdeyByBag returns.
		ArrayList sprites = Client.FairyMgr.GetFairyOrdeyByBag();
        foreach (CFairy fairy in sprites) {
			AddSpriteUI(fairy);
        }
    }

	// Use this for initialization
	void Awake () {
		LoadPage();
	}

	void LoadPage() {
        AddSpritesUI();
        pageControl.SimulatorOnClickTurnPageImmediately(0);
	}

    void OnEnable() {
		// The quality rule panel starts hidden every time this UI is enabled.
		if (QualityContro != null)
		{
			QualityContro.gameObject.SetActive(false);
		}
        Singleton<Client>.Instance.SpriteUPdate += OnSpriteUpdate;   
    }

    void OnDisable()
	{
		Singleton<Client>.Instance.SpriteUPdate -= OnSpriteUpdate;
	}

	void SetUIOpenData(object parms) 
	{
		// The parameter must be a boxed int, or the unboxing throws. Type 20 jumps to page 0 at
		// once; any other type also goes to page 0, but only when at least one fairy exists.
		int type = (int)parms;
		if (type == 20)
		{
			pageControl.SimulatorOnClickTurnPageImmediately(0);
			return;
		}


		if (Client.FairyMgr.GetFairyCount() > 0)
		{
			int pageIndex = 0;
			pageControl.SimulatorOnClickTurnPageImmediately(pageIndex);
		}
	}

    void OnSpriteUpdate() {
		LoadPage();
    }

    public UIPageController pageControl; 
    public GameObject spritePagePrefeb;
    public GameObject turnPrefeb;
    public Transform turnRoot;

    #region New Code

    public FairyQualityRuleController QualityContro;
    #endregion
}
