/*
 * Lists roulette award levels, creating one row prefab per entry in RouletteMgr.awardList. The
 * score label follows the client's score event, and the rows are refilled whenever the panel is
 * enabled.
 */
using UnityEngine;

//拉兹罗抽奖主界面
public class RouletteAwardController : MonoBehaviour
{
	public UILabel m_score;
	public GameObject m_LevelPrefab;
	public GameObject m_LevelParent;

	void Awake()
	{
		Singleton<Client>.Instance.UpdateRouletteScore += new Client.OnUpdateRouletteScore(UpdateScoreText);
	}
	
	void OnDestroy()
	{
		Singleton<Client>.Instance.UpdateRouletteScore -= new Client.OnUpdateRouletteScore(UpdateScoreText);
	}

	// Use this for initialization
	void Start ()
	{
		UpdateScoreText();

		// Rows are built once, before the first RefreshUI, which needs them to exist.
		InitPrefab();

		RefreshUI();
	}

	void OnEnable()
	{
		RefreshUI();
	}

	void UpdateScoreText()
	{
		m_score.text = string.Format("{0} {1:d}", CDataMgr.GetText(EClientText.E_CT_7207), Client.RouletteMgr.MyScore);
	}

	void InitPrefab()
	{
		int count = 0;
		if(Client.RouletteMgr.awardList != null)
		{
			count = Client.RouletteMgr.awardList.Count;
		}
		for(int i = 0;i < count;i++)
		{
			GameObject t_gameObject = NGUITools.AddChild(m_LevelParent, m_LevelPrefab);
			if(t_gameObject != null)
			{
				UIDragObject scrollView = t_gameObject.GetComponent<UIDragObject>();
				// Dragging a row moves the whole list parent.
				scrollView.target = m_LevelParent.transform;
			}
		}
		
		UIGrid uiGrid = m_LevelParent.GetComponent<UIGrid>();
		uiGrid.repositionNow = true;
	}

	void RefreshUI()
	{
		RouletteAwardItemController[] items = m_LevelParent.GetComponentsInChildren<RouletteAwardItemController>(true);

		int count = 0;
		if(Client.RouletteMgr.awardList != null)
		{
			count = Client.RouletteMgr.awardList.Count;
		}
		// Rows are filled only when their count matches the award list; any mismatch leaves them
		// as they are.
		if(items != null && items.Length == count)
		{
			for(int i = 0;i < count;i++)
			{
				net_protocol.S2CRouletteLevelAwards t_info = Client.RouletteMgr.awardList[i];
				items[i].SetData(t_info.level, t_info.status, t_info.awards);
			}
		}
	}
}
