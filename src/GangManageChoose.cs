/*
 * A drop-down header for three gang views: clicks toggle the option buttons shown or hidden, and
 * picking an option copies its label, sprite and image-button sprites onto the header, then
 * collapses the list. pucker records whether options are shown, OnEnable reapplies it, and Start
 * picks option 2 and collapses.
 */
using UnityEngine;

public class GangManageChoose : MonoBehaviour {

	public GameObject[] chooseButton;
	public UILabel currentManageText;
	/// <summary>
	/// True while the options are shown; OnClick flips it through PuckerOn and PuckerOff.
	/// </summary>
	private bool pucker = true;

	void OnClick()
	{
		if (pucker) {
			PuckerOff ();
			pucker = false;
		} else {
			PuckerOn();
			pucker = true;
		}
	}
	private void PuckerOnInternal()
	{
		for (int i = 0; i < chooseButton.Length; ++i) {
			chooseButton [i].SetActive (true);
		}
	}
	private void PuckerOffInternal()
	{
		for (int i = 0; i < chooseButton.Length; ++i) {
			chooseButton [i].SetActive (false);
		}
	}
	private void PuckerOn()
	{
		PuckerOnInternal ();
		pucker = true;
	}
	private void PuckerOff()
	{
		PuckerOffInternal ();
		pucker = false;
	}
	void Start()
	{
		SetData (2);
		PuckerOff ();
	}
	void OnEnable()
	{
		if (pucker) {
			PuckerOnInternal ();
		} else {
			PuckerOffInternal();
		}
	}
	public void OnExistClick()
	{
		Debug.Log ("OnExistClick");
		SetData (0);
		PuckerOff ();
	}
	public void OnOtherClick()
	{
		Debug.Log ("OnOtherClick");
		SetData (1 );
		PuckerOff ();
	}
	public void OnManageClick()
	{
		Debug.Log ("OnManageClick");
		SetData (2);
		PuckerOff ();
	}
	private void SetData( int index)
	{
		// Index 0, 1 and 2 come from the exist, other and manage handlers, so chooseButton needs
		// at least three entries.
		UILabel label = chooseButton [index].GetComponentsInChildren<UILabel> (true) [0];
		currentManageText.text = label.text;
		// GetComponentsInChildren includes this object itself and inactive children; the first
		// UISprite found becomes the header sprite.
		UISprite thisSprite = gameObject.GetComponentsInChildren<UISprite> (true) [0];
		UISprite sprite = chooseButton [index].GetComponentsInChildren<UISprite> (true) [0];
		thisSprite.spriteName = sprite.spriteName;
		thisSprite.MakePixelPerfect ();

		UIImageButton ubutton = gameObject.GetComponent<UIImageButton>();
		UIImageButton subbutton = chooseButton [index].GetComponentsInChildren<UIImageButton> (true) [0];
		ubutton.normalSprite = subbutton.normalSprite;
		ubutton.hoverSprite = subbutton.hoverSprite;
		ubutton.pressedSprite = subbutton.pressedSprite;
		ubutton.disableSprite = subbutton.disableSprite;
	}
}
