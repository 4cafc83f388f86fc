/*
 * On click, requests advancement of the current fairy, but only once its level has reached its
 * level limit.
 */
using UnityEngine;

public class FairyHeartComposeBtn : MonoBehaviour {

	void OnClick() {
		CFairy hero = Client.FairyMgr.GetFairy();
		if (hero!=null)
		{
			if (hero.Level < hero.LevelLimit)
			{
				Client.ShowSystemText(EClientText.E_CT_1100);
				return;
			}

			CClientSendMessage.SendRequstSprite_advance(hero.ID);
			
		}
	}
}
