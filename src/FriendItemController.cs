/*
 * Shows one friend's name, level and profession in a selectable list row. It keeps a single
 * highlighted row across all rows through Client.PresentMgr, which holds the active row.
 * GetFriendID exposes the stored id.
 */
using net_protocol;
using UnityEngine;

public class FriendItemController : MonoBehaviour
{
	public GameObject chooseBackground;
	public UILabel nameLabel;
	public UILabel levelLabel;
	public UILabel professionLabel;
	public PresentAwardUI presentAwardUI;

	private long m_friendID;
	private string m_friendName;
	private int m_friendLevel;
	private int m_friendProfession;

	/// <summary>
	/// Raises the click event.
	/// </summary>
	void OnClick()
	{
		//隐藏选中框
		FriendItemController item = Client.PresentMgr.GetActiveFriendItem();
		// Clicking the row that is already active hides and then shows its own background, so it
		// stays selected.
		if (item != null)
		{
			item.HideChooseBackground();
		}

		//显示选中框
		ShowChooseBackground();

		Client.PresentMgr.SetActiveFriendItem(this);
	}


	void OnEnable(){
		if (chooseBackground != null){
			// Every time the row is enabled it starts unhighlighted.
			chooseBackground.SetActive(false);
		}
	}

	public void SetData(long roleID, string roleName, int roleLevel, int roleProfession)
	{
		m_friendID 	= roleID;
		m_friendName 	= roleName;
		m_friendLevel 	= roleLevel;
		m_friendProfession = roleProfession;

		nameLabel.text 		= roleName;
		levelLabel.text 		= Singleton<InnerLocalization>.Instance.LevelMark + Singleton<InnerLocalization>.Instance.Blank + roleLevel.ToString();
		professionLabel.text 	= GetProfessionString(roleProfession);
	}


	public long GetFriendID()
	{
		return m_friendID;
	}


	public void ShowChooseBackground()
	{
		chooseBackground.SetActive(true);
	}


	public void HideChooseBackground()
	{
		chooseBackground.SetActive(false);
	}


	private string GetProfessionString(int profession)
	{
		// Professions 0 to 3 map to text entries E_CT_1006 to E_CT_1009; any other value gives an
		// empty label.
		switch (profession)
		{
		case 0:
			return CDataMgr.GetText(EClientText.E_CT_1006);
		case 1:
			return CDataMgr.GetText(EClientText.E_CT_1007);
		case 2:
			return CDataMgr.GetText(EClientText.E_CT_1008);
		case 3:
			return CDataMgr.GetText(EClientText.E_CT_1009);
		}

		return string.Empty;
	}
}
