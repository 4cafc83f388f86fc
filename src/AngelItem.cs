/*
 * Defines Start, Update, OnClick and OnPress with empty bodies, so none of them does anything.
 */
using UnityEngine;

public class AngelItem : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnClick()
    {
    }

    void OnPress()
    {
    }
}
