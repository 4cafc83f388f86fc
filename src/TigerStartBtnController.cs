/*
 * The spin start button. Clicks are forwarded to Target's OnBeginAndBuyTimes whatever the button's
 * state, and TigerMachine's mWorking flag filters them. SetEnable swaps the two sprites and
 * toggles VipBtn. IsStartState reports whether the normal sprite is showing.
 */
using UnityEngine;

public class TigerStartBtnController : MonoBehaviour
{
	public UISprite NormalSprite;
	public UISprite CheckSprite;
	public GameObject Target;
	public BoultAnimation SpriteAnimation;
	public UIImageButton VipBtn;

	void OnClick()
	{
		Target.SendMessage ("OnBeginAndBuyTimes",SendMessageOptions.DontRequireReceiver);
	}

	public void SetEnable(bool state)
	{
		NormalSprite.gameObject.SetActive(false);
		CheckSprite.gameObject.SetActive(false);

		if(!state)
		{
			CheckSprite.gameObject.SetActive(true);
		}
		else
		{
			NormalSprite.gameObject.SetActive(true);
		}
		VipBtn.enable = state;
	}

	public bool IsStartState()
	{
		return NormalSprite.gameObject.active ? true : false;
	}
}
