/*
 * Hides the assigned smallwindow object when this object gets a drag, press or click, each enabled
 * by its own flag; a null or already inactive window is left alone.
 */
using UnityEngine;


public class DisSmallWindow : MonoBehaviour {
	
	public GameObject smallwindow;
	public bool  DisOnClick = false;
	public bool  DisOnPress = false;
	public bool  DisOnDrag = false;

	void  OnDrag ()
	{
		if (DisOnDrag == false) {
			return ;
		}
		if(smallwindow != null && smallwindow.active)
		{

			smallwindow.SetActive(false);
		}
	}
	void OnPress ()
	{
		if (DisOnPress == false) {
			return ;
		}

		if(smallwindow != null && smallwindow.active)
		{
			smallwindow.SetActive(false);
		}
	}
	void OnClick ()
	{
		if (DisOnClick == false) {
			return ;
		}
	
		if(smallwindow != null && smallwindow.active)
		{
			smallwindow.SetActive(false);
		}
	}

}
