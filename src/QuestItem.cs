/*
 * A quest row in a table view that expands and collapses when clicked and carries out the quest's
 * action when its button is pressed. A click starts a half-second scale tween on the background,
 * between shrinkedScaleY and paddedScaleY. While the state is one of the four padding states,
 * Update copies the background's drawn height into the table cell and the collider and tells the
 * listener, so the list can lay out again. UpdateUIState hides any detail widget whose bottom
 * drops below the background's bottom edge. OnEnable resets the row to collapsed with no quest, so
 * InitItem must be called after enabling to fill it in.
 */
using UnityEngine;

//任务物品
public class QuestItem : MonoBehaviour
{
	//界面部件
	public UISlicedSprite m_Back;
	public UILabel m_Button;
	public UILabel m_QuestName;
	public UILabel m_RequestTitle;
	public UILabel m_AwardTitle;
	public UILabel m_Request;
	public UILabel m_Award;
	public UISprite m_Line1;
	public UISprite m_Line3;
	public GuideViewController m_GuideViewController;
	public QuestUI m_QuestUI;

	//其它信息
	private BoxCollider m_Collider;
	private GameObject[] m_UIObjects;
	private LKUITableViewCell mTableViewCell;
	Quest m_Quest;
	private Transform mBackTransform;
	/// <summary>
	/// Chooses how a click is handled and whether Update clips the detail widgets.
	/// </summary>
	private QuestUI.ItemPaddingState mCurrentState = QuestUI.ItemPaddingState.Shrinked;
	
	// Enforced style
	public QuestUI.QuestItemSizeChanging itemSizeChanging;
	public QuestUI.QuestItemDisable itemDisable;
	public QuestUI.QuestItemOnPadded itemOnPadded;
	public QuestUI.QuestItemOnShrinked itemOnShrinked;
	
	/// <summary>
	/// These are local y scales of the background, and the cell height is relativeSize.y times the
	/// scale: with relativeSize.y of 1 the row is 100 high when collapsed and 240 when expanded.
	/// </summary>
	public float shrinkedScaleY = 100.0f;
	public float paddedScaleY = 240.0f;

	private void Awake()
	{
		m_Collider = base.collider as BoxCollider;
		mTableViewCell = GetComponent<LKUITableViewCell>();
		mBackTransform = m_Back.transform;
		// Prepare UI objects
		m_UIObjects = new GameObject[] {m_RequestTitle.gameObject, m_AwardTitle.gameObject,
										m_Request.gameObject, m_Award.gameObject,
										m_Line1.gameObject, m_Line3.gameObject};

	}

	private void OnEnable()
	{
		// Default enforce style
		mCurrentState = QuestUI.ItemPaddingState.Shrinked;
		m_Quest = null;
		SetUIVisible(false);

		Vector3 backScale = m_Back.transform.localScale;
		m_Back.transform.localScale = new Vector3(backScale.x, shrinkedScaleY, backScale.z);
		mTableViewCell.cellSize = new Vector2(mTableViewCell.cellSize.x, shrinkedScaleY);
		m_Collider.size = new Vector3(m_Collider.size.x, shrinkedScaleY, m_Collider.size.z);
		// Setting the center to minus half the height makes the box run from the origin downward:
		// a height of 100 gives a center of -50, which covers 0 to -100.
		m_Collider.center = new Vector3(m_Collider.center.x, shrinkedScaleY * -0.5f, m_Collider.center.z);

		// A tween left enabled would keep scaling the background away from the collapsed size that
		// was just set.
		TweenScale tween = mBackTransform.GetComponent<TweenScale>();
		if (tween != null && tween.enabled)
			tween.enabled = false;
	}

	private void OnDisable()
	{
		if (itemDisable != null)
			itemDisable(mTableViewCell);
	}

	public void InitItem(Quest quest, QuestUI.ItemPaddingState state)
	{
		m_Quest = quest;
		mCurrentState = state;
		// The state is stored before the null check, so a null quest still changes it, but Init is
		// skipped.
		if (m_Quest == null)
		{
			Debug.LogError("Quest data is null");
			return;
		}
		Init();
	}

	private void Update()
	{
		if (mCurrentState == QuestUI.ItemPaddingState.Padding
		    || mCurrentState == QuestUI.ItemPaddingState.Padded
		    || mCurrentState == QuestUI.ItemPaddingState.Shrinking
		    || mCurrentState == QuestUI.ItemPaddingState.Shrinked)
		{
			// Update size
			float size = m_Back.relativeSize.y * mBackTransform.localScale.y;
			mTableViewCell.cellSize.y = size;
			m_Collider.size = new Vector3(m_Collider.size.x, size, m_Collider.size.z);
			m_Collider.center = new Vector3(m_Collider.center.x, size * -0.5f, m_Collider.center.z);

			if (itemSizeChanging != null)
				itemSizeChanging(mTableViewCell);
			
			// Update state
			if (mCurrentState != QuestUI.ItemPaddingState.Shrinked)
				UpdateUIState();
		}
	}

	void OnClick()
	{
		OnClickFun();
	}

	void OnClickFun()
	{
		// Clicks made while the row is Padding or Shrinking fall to default and are ignored, so a
		// running tween is never restarted.
		switch (mCurrentState)
		{
		case QuestUI.ItemPaddingState.Padded:
			// Send CB
			if (itemOnShrinked != null)
				itemOnShrinked(mTableViewCell);
			
			mCurrentState = QuestUI.ItemPaddingState.Shrinking;
			// Open Tween
			TweenScale shrinkTween = UITweener.Begin<TweenScale>(m_Back.gameObject, 0.5f);
			shrinkTween.from = new Vector3(mBackTransform.localScale.x, paddedScaleY, mBackTransform.localScale.z);
			shrinkTween.to = new Vector3(mBackTransform.localScale.x, shrinkedScaleY, mBackTransform.localScale.z);
			shrinkTween.callWhenFinished = "OnShrinked";
			shrinkTween.eventReceiver = gameObject;
			break;
		
		case QuestUI.ItemPaddingState.Shrinked:
			// Send CB
			if (itemOnPadded != null)
				itemOnPadded(mTableViewCell);
			
			mCurrentState = QuestUI.ItemPaddingState.Padding;
			TweenScale paddingTween = UITweener.Begin<TweenScale>(m_Back.gameObject, 0.5f);
			paddingTween.from = new Vector3(mBackTransform.localScale.x, shrinkedScaleY, mBackTransform.localScale.z);
			paddingTween.to = new Vector3(mBackTransform.localScale.x, paddedScaleY, mBackTransform.localScale.z);
			paddingTween.eventReceiver = gameObject;
			paddingTween.callWhenFinished = "OnPadded";
			break;
		
		default:
			break;
		}
	}

	void CloseBattleMap()
	{
	    // The exit object is found by name. SendMessage with DontRequireReceiver raises no error
	    // if nothing handles OnClick.
	    GameObject go = GameObject.Find("BattleMapExit");
	    if (go != null)
	    {
	        OpenMultiUI smo = go.GetComponent<OpenMultiUI>();
	        smo.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	    }
	}

	void OnButtonClick()
	{
		// The control may be null, and each navigation call checks it first.
		CityControl control = CityControl.GetCitySceneControl();
		switch (m_Quest.State)
		{
		case QuestState.QS_Acceptable:
		    {
	            // Close the battle map first.
	            CloseBattleMap();
				if (control != null)
					control.GoToNpc(m_Quest.AccecptNPC);
			}
			break;
			
		case QuestState.QS_Finishable:
		    {
	            CloseBattleMap();
				if (control != null)
					control.GoToNpc(m_Quest.FinishNPC);
			}
			break;
			
		case QuestState.QS_Accepted:
			{
				// Direct decides the action. Values -1 to -3 take none, 5 opens the discussion
				// center with 5, and 1200 stores the quest ID as BattleMapGuid and goes to battle.
				if (m_Quest.Direct == -1)
				{
				}
				else if (m_Quest.Direct == -2)
				{

				}
				else if (m_Quest.Direct == -3)
				{
				}
				else if (m_Quest.Direct < 1000)
				{
					m_GuideViewController.OpenDiscussCenter(m_Quest.Direct);
				}
				else if (control != null)
				{
					Client.QuestMgr.BattleMapGuid = m_Quest.ID;
					control.GoToBattle();
				}
			}
			break;
			
		default:
			Debug.Log("error");
			break;
		}
		// The quest panel is hidden after every press, including presses in unmatched states.
		m_QuestUI.gameObject.SetActive(false);
	}
	
	CityControl GetCitySceneControl()
	{
		return CityControl.mSelf;
	}
	
	void Init()
	{
		// The name is prefixed with the text for main or branch quests and wrapped in NGUI color
		// tags, then followed by ": " and the target.
		string nameStr = m_Quest.Name;
		if (m_Quest.Type == QuestType.QT_Main)
		{
			nameStr = CDataMgr.GetText(EClientText.E_CT_3013) + Singleton<InnerLocalization>.Instance.Blank + nameStr;
		}
		else if (m_Quest.Type == QuestType.QT_Branch)
		{
			nameStr = CDataMgr.GetText(EClientText.E_CT_3014) + Singleton<InnerLocalization>.Instance.Blank + nameStr;
		}
		nameStr = "[6fff20]" + nameStr + "[-]";
		m_QuestName.text = nameStr + Singleton<InnerLocalization>.Instance.Blank + ":" + Singleton<InnerLocalization>.Instance.Blank + m_Quest.Target;
		
		string request = CDataMgr.GetText(EClientText.E_CT_3001) + Singleton<InnerLocalization>.Instance.Blank;
		request += "[e3bf8f]" + m_Quest.AcceptNPCName + "[-]   " + CDataMgr.GetText(EClientText.E_CT_3002) + Singleton<InnerLocalization>.Instance.Blank;
		request += "[e3bf8f]" + m_Quest.FinishNPCName + "[-]";
		request += "\n" + m_Quest.Target;		
		m_Request.text = request;
		
		m_Award.text = m_Quest.AwardText;

		// Any other state leaves the button text it had before.
		switch (m_Quest.State)
		{
		case QuestState.QS_Accepted:
			m_Button.text = CDataMgr.GetText(EClientText.E_CT_3007);
			break;
			
		case QuestState.QS_Finishable:
			m_Button.text = CDataMgr.GetText(EClientText.E_CT_3008);
			break;
			
		case QuestState.QS_Acceptable:
			m_Button.text = CDataMgr.GetText(EClientText.E_CT_3009);
			break;
		}

		// A row created as Padded jumps straight to full size with its details shown and no tween;
		// other rows keep the collapsed sizes set in OnEnable.
		if (mCurrentState == QuestUI.ItemPaddingState.Padded)
		{
			SetUIVisible(true);
			Vector3 backScale = mBackTransform.localScale;
			m_Back.transform.localScale = new Vector3(backScale.x, paddedScaleY, backScale.z);
			mTableViewCell.cellSize = new Vector2(mTableViewCell.cellSize.x, m_Back.relativeSize.y * mBackTransform.localScale.y);
			m_Collider.size = new Vector3(m_Collider.size.x, m_Back.relativeSize.y * mBackTransform.localScale.y, m_Collider.size.z);
			m_Collider.center = new Vector3(m_Collider.center.x, m_Back.relativeSize.y * mBackTransform.localScale.y * -0.5f, m_Collider.center.z);
		}
	}

	/// <summary>
	/// Called by name when the expand tween finishes.
	/// </summary>
	private void OnPadded()
	{
		mCurrentState = QuestUI.ItemPaddingState.Padded;
		SetUIVisible(true);
	}
	
	/// <summary>
	/// Called by name when the shrink tween finishes.
	/// </summary>
	private void OnShrinked()
	{
		mCurrentState = QuestUI.ItemPaddingState.Shrinked;
		SetUIVisible(false);
	}

	private void SetUIVisible(bool bVisible)
	{
		foreach (GameObject go in m_UIObjects)
		{
			if (go.active == bVisible)
				continue;
			go.active = bVisible;
		}
	}

	private void UpdateUIState()
	{
		// meshStart is the background's bottom edge. A background at 0 that is 170 high gives
		// -170, so a widget at -120 that is 60 high ends at -180 and is hidden.
		float meshStart = mBackTransform.localPosition.y - m_Back.relativeSize.y * mBackTransform.localScale.y;
		foreach (GameObject go in m_UIObjects)
		{
			float val = go.transform.localPosition.y;
			UIWidget widget = go.GetComponent<UIWidget>();
			if (widget != null)
				val -= widget.relativeSize.y * widget.transform.localScale.y;
			if (val < meshStart)
			{
				if (go.active)
					go.SetActive(false);
			}
			else
			{
				if (!go.active)
					go.SetActive(true);
			}
		}
	}
}
