/*
 * Fills one friend row with name, group, level and profession and greys it out when the friend is
 * offline. On click it reports the row to FriendMainUI and publishes the friend's basic info
 * through Client.DoSetPlayerBasicInfo.
 */
using net_protocol;
using UnityEngine;



//打开小窗口 看对方的信息
public class FriendInfoController : MonoBehaviour
{

	public		UILabel 	labelName;
	public		UILabel 	labelProfession;
	public		UILabel 	labelGroup;
	public		UILabel 	labelLevel;
	
	private		string		mRolename;
	private		long		mRoleId;
	private		bool		mOnline;

	public		FrinedsUIController		FriendMainUI;
	public		int							mIndexInList;
	private		bool						mShowSmall;
	private int 			mLevel = 0;

	
	public void SetData(long roleid,string name, int Profession , int upgradeProfession, string Group, int Level, int isOnline)
	{
		this.mRolename = name;
		this.mRoleId = roleid;
		this.mLevel = Level;
		labelName.text = name;
		// A null or empty group is shown as --.
		labelGroup.text = Group == null || Group == string.Empty ? "--" : Group;
		labelLevel.text = Singleton<InnerLocalization>.Instance.LevelMark + Singleton<InnerLocalization>.Instance.Blank +Level.ToString();
		labelProfession.text = getProfessionString(Profession, upgradeProfession);
		mOnline = isOnline == 1;
		setLabelColorByOnline(mOnline);
	}

	void OnClick()
	{
		FriendMainUI.setCurRoleInfo(mRoleId);
		// Each click flips mShowSmall, so alternate clicks on the same row pass true and then
		// false to setchooseFrame for its index.
		mShowSmall = !mShowSmall;
		FriendMainUI.setchooseFrame(mIndexInList,mShowSmall);

		var info = new PlayerBasicInfoForShow();
		info.SetData(mRoleId, mLevel, mRolename, labelProfession.text, labelLevel.text, labelProfession.text, mOnline, true);
		Client.DoSetPlayerBasicInfo(info);
	}

	private void setLabelColorByOnline(bool online)
	{
		labelGroup.color = labelLevel.color = labelProfession.color = online ? Color.white : Color.gray;
		labelName.color = labelProfession.color;
	}

	private string getProfessionString(int ProfessionID,int updradeProfession)
	{
		// An upgraded profession of 0 or more takes priority; a negative value falls back to the
		// base profession.
		if (updradeProfession >= 0)
			return WDB_Title.getProfessionName(updradeProfession);
		return WDB_Title.getProfessionName(ProfessionID);

	}

}
