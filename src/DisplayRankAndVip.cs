/*
 * Keeps a stack of overhead widgets (name, rank badges, titles, VIP mark, battle name and HP bar)
 * pinned above a model and in step with server events. SetPlayerData attaches the display to a
 * target, and turning Visible on builds every widget from the target's data. The Client events
 * subscribed in Start then patch that data and rebuild only the widgets it affects. Each rebuild
 * ends in RefreshUIPosition, which restacks the widgets upward from the name. Update moves the
 * whole holder onto the target every frame, and a repeating five-second timer swaps the name label
 * between a level line and a prestige line.
 */
using UnityEngine;

using System.Collections.Generic;
using net_protocol;


public class DisplayRankAndVip : MonoBehaviour
{
    /// <summary>
    /// Model this display follows. It is null until SetPlayerData runs, and every Set method
    /// returns early while it is null.
    /// </summary>
    private ModelGameObject	m_gTarget;					// 目标
	/// <summary>
	/// Copied from the target's data in SetPlayerData; Update picks the horizontal offset from it.
	/// </summary>
	private int m_iProfession;					// 职业

    private Camera mCamera;

    private Camera mCamera2D;

    /// <summary>
    /// Gates the per-frame follow in Update; the Visible setter keeps it equal to the active flag.
    /// </summary>
    public bool Working = true;

    //特效
    public GameObject m_RankPrefab;
    public GameObject m_VipPrefab;
    public GameObject m_NamePrefab;
    public GameObject m_BattleNamePrefab;

    /// <summary>
    /// Pooled badge objects, reused by index in SetRanks and trimmed from the end; their list order
    /// is the stacking order in RefreshUIPosition.
    /// </summary>
    private List<GameObject> rankArray = new List<GameObject>();
    /// <summary>
    /// Pooled title objects, handled like rankArray. They are also built from m_RankPrefab and
    /// stack above the rank badges.
    /// </summary>
    private List<GameObject> titleArray = new List<GameObject>();

    private Color m_Color;

    private GameObject vipUI;

    private GameObject nameUI;

    private GameObject hpBarUI;

    private GameObject battleNameUI;


    /// <summary>
    /// Looks up scene objects named Camera and Camera2D, but only for references that are still
    /// unset.
    /// </summary>
    void Awake() {        
        if (mCamera == null)
        {
            mCamera = GameObject.Find("Camera").GetComponent<Camera>();
        }
        if (mCamera2D == null)
        {
            mCamera2D = GameObject.Find("Camera2D").GetComponent<Camera>();
        }
    }

    void Start() {
        // Every handler added here is removed in OnDestroy, so a destroyed display stops reacting
        // to Client events.
        Singleton<Client>.Instance.UpdateCityVip += UpdatePlayerVip;
        Singleton<Client>.Instance.UpdateCityRank += UpdateCityRank;
        Singleton<Client>.Instance.UpdateCityHpBar += UpdateCityHpBar;
        Singleton<Client>.Instance.UpdateBattleName += UpdateBattleName;
        Singleton<Client>.Instance.UpdateCityRankStatus += UpdateCityRankStatus;
        Singleton<Client>.Instance.PlayerTitleChange += this.UpdatePlayerTitle;

        // The first name swap happens after 5 seconds, then once every 5 seconds.
        InvokeRepeating("ChangePlayerName", 5f, 5f);
    }

    void OnDestroy() {
        Singleton<Client>.Instance.UpdateCityVip -= UpdatePlayerVip;
        Singleton<Client>.Instance.UpdateCityRank -= UpdateCityRank;
        Singleton<Client>.Instance.UpdateCityHpBar -= UpdateCityHpBar;
        Singleton<Client>.Instance.UpdateBattleName -= UpdateBattleName;
        Singleton<Client>.Instance.UpdateCityRankStatus -= UpdateCityRankStatus;
        Singleton<Client>.Instance.PlayerTitleChange -= this.UpdatePlayerTitle;
        CancelInvoke("ChangePlayerName");
    }

	void Update()
    {
		// 更新特效位置
		if ( Working == true  &&  m_gTarget != null && m_gTarget.CAction != null)
		{
			// 目标有效
			Vector3 vPos = m_gTarget.GObject.transform.position;
			int dir = 1;
			// dir mirrors the horizontal offset to the side the target faces; a negative x
			// direction flips it.
			if(m_gTarget.CAction.CurrDir().x < 0)
			{
				dir = -1;
			}
			// Example: profession 2 facing left at (400, 100) puts the display at (390, 292).
			// Profession 3 gets only the 192 lift, and any other value gets no offset.
			if (m_iProfession == 0)
			{
				vPos.y += 192f;
				vPos.x += dir * 15;
			}
			else if (m_iProfession == 1)
			{
				vPos.y += 192f;
				vPos.x += dir * 15;
			}
			else if (m_iProfession == 2)
			{
				vPos.y += 192f;
				vPos.x += dir * 10;
			}
            else if (m_iProfession == 3)
            {
                vPos.y += 192f;
            }
			
			// z is pinned to 1 whatever the target's depth.
			vPos.z = 1f;
			transform.position = vPos;
		}
	}

    public void SetPlayerData(ModelGameObject target, Color color, Transform parent)
    {
        if (target != null)
        {
            m_Color = color;

            // Setting transform.parent keeps the world transform, which rewrites local scale and
            // rotation; saving and restoring them keeps the prefab's local values under the new
            // parent.
            Vector3 _Scale = transform.localScale;
            Quaternion _Rotation = transform.localRotation;

            transform.parent = parent;

            transform.localScale = _Scale;
            transform.localRotation = _Rotation;

            m_iProfession = target.CMove.Data.Profession;
            m_gTarget = target;

            Working = true;
            // The Visible setter runs the full build, so it must come after m_gTarget is set. A
            // null target leaves everything unchanged.
            Visible = true;
        }
    }

    public void SetCamera(Camera camera, Camera camera2d)
    {
        mCamera = camera;
        mCamera2D = camera2d;
    }

    public bool Visible
    {
        get { return this.gameObject.active; }
        set
        {
            Working = value;
            this.gameObject.SetActive(value);

            // Hiding only deactivates the object; existing widgets are kept and rebuilt on the
            // next show.
            if (value)
            {
                SetRanks();
                SetVip();
                SetName();
                SetPlayerTitle();
                RefreshUIPosition();
            }
        }
    }

    private void SetVip()
    {
        if (m_gTarget == null)
        {
            return;
        }

        int vip = m_gTarget.CMove.Data.Vip;

        // The mark is created once for any level above zero and destroyed at zero or below; the
        // level number itself is not shown.
        if (vip > 0)
        {
            if (vipUI == null)
            {
                vipUI = NGUITools.AddChild(this.gameObject, this.m_VipPrefab);
            }
        }
        else
        {//关闭
            if (vipUI != null)
            {
                Destroy(vipUI);
            }
        }
    }

    private void SetPlayerTitle()
    {
        if (m_gTarget == null)
        {
            return;
        }

        // count is the pool size before this pass: indices below it reuse pooled objects, and
        // higher ones create new ones.
        int count = titleArray.Count;
        int index = 0;
        List<PlayerTitleModel> titles = m_gTarget.CMove.Data.PlayerTitle;
        //排序
        PlayerTitleComparer comparer = new PlayerTitleComparer();
        // Sorts the data's own list in place, so the model's title order changes too.
        titles.Sort(comparer.Compare);
        foreach (PlayerTitleModel title in titles)
        {
            GameObject UI = null;
            if (index >= count)
            {
                UI = NGUITools.AddChild(this.gameObject, this.m_RankPrefab);
                titleArray.Add(UI);
            }
            else
            {
                UI = titleArray[index];
            }

            if (UI != null)
            {
                PlayerRank rankUI = UI.GetComponent<PlayerRank>();
                // Title IDs are 1-based while the table is read by zero-based row, hence the minus
                // one.
                string type = CDataMgr.PlayerTitle.GetDataByNumber<string>(title.m_titleID - 1, PlayerTitle.Type);
                string value = CDataMgr.PlayerTitle.GetDataByNumber<string>(title.m_titleID - 1, PlayerTitle.Name);
                rankUI.SetRankName(type, value);
            }

            index += 1;
        }

        //删除多余的
        for (int i = count - 1; i >= index; i--)
        {
            GameObject UI = titleArray[i];
            if (UI != null)
            {
                Destroy(UI);
                titleArray.RemoveAt(i);
            }
        }

    }

    private void SetRanks()
    {
        if (m_gTarget == null)
        {
            return;
        }

        //有优先级
        List<RankModel> ranks = new List<RankModel>();

        // Keeps only ranks 1 to 10 whose display flag is set. The -1 written by UpdateCityRank is
        // dropped here.
        foreach (RankModel rank in m_gTarget.CMove.Data.Ranks)
        {//只显示前10名
            if (rank.Rank <= 10 && rank.Rank > 0 && rank.IsDiaplay)
            {
                ranks.Add(rank);
            }
        }

        //排序
        RankComparer comparer = new RankComparer();
        // The comparer's order decides which badge sits lowest in the stack.
        ranks.Sort(comparer.Compare);

        int count = rankArray.Count;
        int index = 0;
        foreach (RankModel rank in ranks)
        {
            GameObject UI = null;
            if (index >= count)
            {
                UI = NGUITools.AddChild(this.gameObject, this.m_RankPrefab);
                rankArray.Add(UI);
            }
            else
            {
                UI = rankArray[index];
            }


            if (UI != null)
            {
                PlayerRank rankUI = UI.GetComponent<PlayerRank>();
                // Rank types are 1-based and index the rank table by row type - 1.
                string type = CDataMgr.RankOrder.GetDataByNumber<string>(rank.Type - 1, PlayerRankType.Type);
                string value = CDataMgr.RankOrder.GetDataByNumber<string>(rank.Type - 1, PlayerRankType.Name);
                rankUI.SetRankName(type, value);
            }

            index += 1;
        }

        //删除多余的
        for (int i = count - 1; i >= index; i--)
        {
            GameObject UI = rankArray[i];
            if (UI != null)
            {
                Destroy(UI);
                rankArray.RemoveAt(i);
            }
        }

    }

	private void UpdatePlayerVip( long roleId, int vipLv )
	{
        // The event fires for any role, and only the one matching this target's session is
        // applied.
        if (m_gTarget != null && m_gTarget.CMove.SessionId == roleId)
        {
            m_gTarget.CMove.Data.Vip = vipLv;
            SetVip();
            RefreshUIPosition();
        }
	}

	private void UpdateCityRank( int type, List<S2CRankRowData> rankData )
	{
        // Every rank of this type is reset to -1 first, so a player who dropped off the list loses
        // the badge. The row whose obj_id matches this target's session then restores its rank
        // index.
        bool isChange = false;
        foreach (RankModel rank in m_gTarget.CMove.Data.Ranks)
        {
            if (rank.Type == type)
            {
                rank.Rank = -1;
            }
        }


        foreach (S2CRankRowData data in rankData)
        {
            if (m_gTarget.CMove.SessionId == data.obj_id)
            {
                foreach (RankModel rank in m_gTarget.CMove.Data.Ranks)
                {
                    if (rank.Type == type)
                    {
                        rank.Rank = data.rank_index;
                        isChange = true;
                        break;
                    }
                }
                // Stops at the first matching row once a rank was written. If the target has no
                // rank of this type, scanning continues.
                if (isChange) { break; }
            }
        }

        // Rebuilds even when the target is absent from the list, so the reset badge disappears.
        SetRanks();
        RefreshUIPosition();
	}

    private bool CheckFlag( int i, int status)
    {
        // Bit i-1 of status carries rank type i. For example, type 3 tests mask 4, so status 5
        // shows types 1 and 3.
        int flag = 1 << (i-1) ;
        int result = flag & status;
        return result > 0;
    }

    private void UpdateCityRankStatus(long roleId, List<PBRank> ranks ,int rankStatus)
    {
        if ( m_gTarget.CMove.SessionId == roleId )
        {
            foreach (RankModel rank in m_gTarget.CMove.Data.Ranks)
            {
                   // Every rank's visibility is overwritten from the bitmask; the ranks list
                   // argument is not read.
                   rank.IsDiaplay = CheckFlag(rank.Type, rankStatus);
            }
            SetRanks();
            RefreshUIPosition();
        }
    }

    private void SetName()
    {
        if (m_gTarget == null || m_NamePrefab == null)
        {
            return ;
        }

        if (nameUI == null)
        {
            nameUI = NGUITools.AddChild(this.gameObject, this.m_NamePrefab);
        }

        UILabel[] labels = nameUI.GetComponentsInChildren<UILabel>(true);
        if (labels != null && labels.Length > 0)
        {
            // Localized level mark and blank are prefixed to a format where {0} is the level and
            // {1} the name. ChangePlayerName builds the same text.
            string text = Singleton<InnerLocalization>.Instance.LevelMark + Singleton<InnerLocalization>.Instance.Blank + "{0} {1}";
            labels[0].text = string.Format(text, m_gTarget.CMove.Data.Level, m_gTarget.CMove.Data.Name);
            // Color comes from SetPlayerData; ChangePlayerName changes only the text, so the color
            // persists.
            labels[0].color = m_Color;
        }
    }

    /// <summary>
    /// Selects which text ChangePlayerName writes next; true means the prestige line comes next.
    /// </summary>
    private bool change = true;
    private void ChangePlayerName()
    {
        // Skips ticks while the city's left-bottom panel is missing or hidden, the name widget is
        // not built, or this display is hidden. A skipped tick does not flip the toggle.
        if ( CityControl.mSelf == null || CityControl.mSelf.LeftBottom == null || !CityControl.mSelf.LeftBottom.active 
            || nameUI == null || !this.gameObject.active)
        {
            return;
        }

        // Takes the first label, the same one SetName writes.
        UILabel label = nameUI.GetComponentsInChildren<UILabel>(true)[0];
        if (label == null)
        {
            return;
        }

        if (change)
        {
            change = false;
            //change name to knight
            label.text = string.Format("{0} {1}", WDB_KnightField.GetKnight(m_gTarget.CMove.Data.Prestige), m_gTarget.CMove.Data.Name);
        }
        else
        {
            change = true;
            //change name to normal
            string text = Singleton<InnerLocalization>.Instance.LevelMark + Singleton<InnerLocalization>.Instance.Blank + "{0} {1}";
            label.text = string.Format(text, m_gTarget.CMove.Data.Level, m_gTarget.CMove.Data.Name);
        }
    }


    /// <summary>
    /// Public form of the HP update: false removes the bar, and true creates it from the resource
    /// prefab when needed and animates it from oldValue to newValue.
    /// </summary>
    public void SetCityHpBar(bool flag, float oldValue, float newValue)
    {
        if ( !flag )
        {
            if ( hpBarUI != null )
            {
                Destroy(hpBarUI);
            }
        }

        if ( flag )
        {
            if ( hpBarUI == null )
            {
                GameObject hpPrefeb = Resources.Load("Prefab/Player/PlayerHpBar") as GameObject;
                hpBarUI = NGUITools.AddChild(this.gameObject, hpPrefeb);
            }

            UISliderAnimation animation = hpBarUI.GetComponentsInChildren<UISliderAnimation>(true)[0];
            animation.Set(oldValue, newValue);
        }

        RefreshUIPosition();
    }

    /// <summary>
    /// The event path always shows the bar; only SetCityHpBar(false) removes it.
    /// </summary>
    private void UpdateCityHpBar(float oldValue, float newValue)
    {
        if (hpBarUI == null)
        {
            GameObject hpPrefeb = Resources.Load("Prefab/Player/PlayerHpBar") as GameObject;
            hpBarUI = NGUITools.AddChild(this.gameObject, hpPrefeb);
        }

        UISliderAnimation animation = hpBarUI.GetComponentsInChildren<UISliderAnimation>(true)[0];
        animation.Set(oldValue, newValue);

        RefreshUIPosition();
    }

    /// <summary>
    /// false removes the widget. With true, a null or empty name keeps the label's previous text.
    /// </summary>
    public void SetBattleName(bool flag, string name)
    {
        if (!flag)
        {
            if (battleNameUI != null)
            {
                Destroy(battleNameUI);
            }
        }

        if (flag)
        {
            if (battleNameUI == null)
            {
                battleNameUI = NGUITools.AddChild(this.gameObject, this.m_BattleNamePrefab);
            }
            if (!string.IsNullOrEmpty(name))
            {
                UILabel label = battleNameUI.GetComponentsInChildren<UILabel>(true)[0];
                if (label != null)
                {
                    label.text = name;
                }
            }
        }

        RefreshUIPosition();
    }

    /// <summary>
    /// The event path always creates the widget; a null or empty name leaves the text unchanged.
    /// </summary>
    private void UpdateBattleName(string name)
    {
        if (battleNameUI == null)
        {
            battleNameUI = NGUITools.AddChild(this.gameObject, this.m_BattleNamePrefab);
        }

        if (!string.IsNullOrEmpty(name))
        {
            UILabel label = battleNameUI.GetComponentsInChildren<UILabel>(true)[0];
            if (label != null)
            {
                label.text = name;
            }
        }

        RefreshUIPosition();
    }

    /// <summary>
    /// Stacks from local origin: name at y 0, each rank and title 30 higher, VIP 20, battle name
    /// 30, HP bar 30. Example: a name, 2 ranks, VIP and HP bar put ranks at 30 and 60, VIP at 80,
    /// HP bar at (-100, 110).
    /// </summary>
    private void RefreshUIPosition()
    {
        Vector3 _Position = Vector3.zero;

        if (nameUI != null)
        {
            nameUI.transform.localPosition = _Position;
        }

        foreach (GameObject ui in rankArray)
        {
            // Missing widgets are skipped and leave no gap.
            if (ui != null)
            {
                _Position.y += 30f;
                ui.transform.localPosition = _Position;
            }
        }

        foreach (GameObject title in titleArray)
        {
            if (title != null)
            {
                _Position.y += 30f;
                title.transform.localPosition = _Position;
            }
        }

        if (vipUI != null)
        {
            _Position.y += 20f;
            vipUI.transform.localPosition = _Position;
        }

        if (battleNameUI != null)
        {
            _Position.y += 30f;
            battleNameUI.transform.localPosition = _Position;
        }

        if (hpBarUI != null)
        {
            _Position.y += 30f;
            // x is set rather than added, and only the HP bar is shifted sideways.
            _Position.x = -100f;
            hpBarUI.transform.localPosition = _Position;
        }
    }
    
    private void UpdatePlayerTitle( long roleid, long title)
    {
        
        if(roleid == m_gTarget.CMove.SessionId)
        {
            // The data model decodes the long title value into its title list before the rebuild
            // reads it.
            m_gTarget.CMove.Data.ParsePlayerTitle(title);
            SetPlayerTitle();
            RefreshUIPosition();
        }        
    }

   
}
