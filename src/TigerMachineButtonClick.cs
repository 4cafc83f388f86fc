/*
 * A multiplier button. A click is forwarded only while the check sprite is hidden, and it sends
 * the button's local x to functionName on eventReceiver, which TigerMachine uses to tell the three
 * buttons apart. SetEnable shows exactly one of the normal and check sprites.
 */
using UnityEngine;

public class TigerMachineButtonClick : MonoBehaviour
{
	public UISprite normalSprite;
	public UISprite checkSprite;
	public UISprite okSprite;

	public BoultAnimation SpriteAnimation;

	public GameObject eventReceiver;

	public string functionName = "OnMachineButton";

	void OnClick()
	{
		if (!checkSprite.gameObject.active && eventReceiver != null && !string.IsNullOrEmpty(functionName)) 
		{
			eventReceiver.SendMessage(functionName,transform.localPosition.x,SendMessageOptions.DontRequireReceiver);
		}
	}

	public void SetEnable(bool state)
	{
		normalSprite.gameObject.SetActive(false);
		checkSprite.gameObject.SetActive(false);

		if(!state)
		{
			checkSprite.gameObject.SetActive(true);
		}
		else
		{
			normalSprite.gameObject.SetActive(true);
		}
	}
}
