/*
 * Lets only the main-position member edit the gang intro: on losing focus with changed text a
 * confirmation box either sends the new intro or restores the stored one, and gaining focus
 * restores the stored intro.
 */
using UnityEngine;
using net_protocol;

public class GangIntroController : MonoBehaviour {

	public UIInput input;

	void OnSelect(bool focus)
	{



		if (Client.gangManager.Me == null) 
		{
			return;
		}
		if (Client.gangManager.HaveInitCurGangInfo == false)
		{
			return;
		}
		if (Client.gangManager.Me.gang_position != PBGangPosition._GANG_POSITION_MAIN)
		{
			return;							//普通成员不可修改

		}

		// Focus lost with unchanged text needs no confirmation.
		if (!focus)
		{
			if (Client.gangManager.CurGang.intro == input.text)
			{
				return;
			}
			MessageBox mb = new MessageBox();
			mb.Show(CDataMgr.GetText(9049), UICamera.mainCamera.gameObject, delegate() {	SendTheNewIntro();	}, delegate() {	RecoveIntro();});
		}
		else
		{
			RecoveIntro();
		}
	}

	void SendTheNewIntro()
	{
		CClientSendMessage.SendGangChangeIntro(input.text);
	}

	void RecoveIntro()
	{
		input.text = Client.gangManager.CurGang.intro;
	}
}
