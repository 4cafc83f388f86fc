/*
 * Shows the normal widget or the down widget according to press state. OnEnable hides the down
 * widget so the button starts unpressed.
 */
using UnityEngine;

public class UIButtonSwitch : MonoBehaviour
{
	/// <summary> 正常显示 </summary>
	public UIWidget normal;
	/// <summary> 按下 </summary>
	public UIWidget down;

	void OnEnable()
	{
		down.gameObject.SetActive(false);
	}

	void OnPress(bool isPressd)
	{
		normal.gameObject.SetActive(!isPressd);
		down.gameObject.SetActive(isPressd);
	}
}
