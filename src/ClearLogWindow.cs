using UnityEngine;

/// <summary>
/// NGUI sends OnClick to this button; it empties every line in TextList.
/// </summary>
public class ClearLogWindow : MonoBehaviour {
	public UITextList TextList;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		TextList.Clear();
	}
}
