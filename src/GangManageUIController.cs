/*
 * Switches the gang management panel among apply, group and give-up tabs. On enable it shows the
 * apply tab, hides the other two, resets the three radio buttons and shows the give-up radio only
 * for the main position. It refreshes the apply page when the message list arrives and hides
 * itself on a member list refresh when the player is an ordinary member.
 */
using UnityEngine;
using net_protocol;

public class GangManageUIController : MonoBehaviour
	{
	public GameObject ApplyUI;
	public GameObject GroupUI;
	public GameObject GiveUpUI;
		
		public UIRadioButton RadioApply;
		public UIRadioButton RadioGroup;
		public UIRadioButton RadioGiveup;
		void OnEnable()
		{
			Helper.SetGameObjVisible(ApplyUI, true);
			Helper.SetGameObjVisible(GroupUI, false);
			Helper.SetGameObjVisible(GiveUpUI, false);
			// Hidden first, then shown again below only for the main position, with its check
			// cleared.
			Helper.SetGameObjVisibleIfNot(RadioGiveup.gameObject ,false);
			RadioApply.SendMessage("OnReset", SendMessageOptions.DontRequireReceiver);
			RadioGroup.SendMessage("OnReset", SendMessageOptions.DontRequireReceiver);
			RadioGiveup.SendMessage("OnReset", SendMessageOptions.DontRequireReceiver);
			// Both subscriptions are removed in OnDisable.
			Singleton<Client>.Instance.GangMessageList += OpenMessaageUI;
			Singleton<Client>.Instance.GangRefreshMemberList += Closetheform;
		
			if(Client.gangManager.Me != null )
			{
				if (Client.gangManager.Me.gang_position == 	PBGangPosition._GANG_POSITION_MAIN)
				{
					Helper.SetGameObjVisibleIfNot(RadioGiveup.gameObject ,true);
					RadioGiveup.check = false;
				}
			}
		}
		
		void Start()
		{
		}
		
		void OnDisable()
		{
			Singleton<Client>.Instance.GangMessageList -= OpenMessaageUI;
			Singleton<Client>.Instance.GangRefreshMemberList -= Closetheform;
		}
		public void OpenMessaageUI()
		{
			Debug.Log ("open MessageUUUUUUUUUUUUUUUUUUUUUUUI");
			UISliderPage messageui = ApplyUI.GetComponent<UISliderPage>();
			if (messageui != null)
			{
				messageui.PushPrefabInPage();
			}
		}

		void CheckTheGangGiveUp()
		{
			if (Client.gangManager.Me == null) {return;}
			if (Client.gangManager.Me.gang_position	== 	PBGangPosition._GANG_POSITION_MAIN)
			{
				Helper.SetGameObjVisibleIfNot(RadioGiveup.gameObject ,true);
			}
		}

		void Closetheform()
		{
			if (Client.gangManager.Me == null) {return;}
			if (Client.gangManager.Me.gang_position	== 	PBGangPosition._GANG_POSITION_MEMBER)
			{
				// An ordinary member loses this panel when the member list is refreshed.
				Helper.SetGameObjVisibleIfNot(gameObject ,false);
			}
		}
}
