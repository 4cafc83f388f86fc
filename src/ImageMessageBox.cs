/*
 * Loads the message box prefab, adds it under parentGO, and fills its UIImageMessageBox with the
 * message, the callback object and two sprites, each resized to pixel size.
 */
using UnityEngine;

public class ImageMessageBox
{
	public static readonly int DefaultMessageBoxUIDepth = -10;

	public void Show(string message,string spriteTitleName,string spriteContentName,GameObject parentGO,GameObject cbgo)
	{
		GameObject prefab = (GameObject)Resources.Load ("Prefab/UI/ImageMessageBox",typeof(GameObject));
		GameObject insGameObject = NGUITools.AddChild (parentGO,prefab);
		Vector3 lp = insGameObject.transform.localPosition;
		// Every box gets the same local z of -10, taken from DefaultMessageBoxUIDepth.
		lp.z = DefaultMessageBoxUIDepth;
		insGameObject.transform.localPosition = lp;
		UIImageMessageBox messageBox = insGameObject.GetComponent<UIImageMessageBox>();
		messageBox.CallbackGO = cbgo;
		messageBox.Message = message;
		messageBox.SpriteTitle.spriteName = spriteTitleName;
		messageBox.SpriteTitle.MakePixelPerfect ();
		messageBox.SpriteContent.spriteName = spriteContentName;
		messageBox.SpriteContent.MakePixelPerfect ();
	}
}
