/*
 * Moves a Circle highlight to this object's height and shows it on ShowCircle, and hides it on
 * disable. On Android, pressing Escape destroys mWebView when one is set.
 */
using UnityEngine;

public class chargeAward : MonoBehaviour 
{
	public GameObject Circle = null; 

    void OnEnable()
    {
        Debug.Log("chargeAward OnEnable");
    }

    public void ShowCircle()
    {
        Debug.Log("ShowCircle");
        Helper.SetGameObjVisible(Circle, true);
		// Only y is copied from this object, so the circle keeps its own x and z.
		Vector3 v = Circle.transform.transform.localPosition;
		v.y = gameObject.transform.localPosition.y;
		Circle.transform.transform.localPosition = v;
    }

    private WebViewObject mWebView;
    void OnClick()
    {
    }

    void OnDisable()
    {
        Helper.SetGameObjVisible(Circle, false);
    }

    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (mWebView != null && Input.GetKeyDown(KeyCode.Escape))
            {
                // Destroying the component removes only the WebViewObject, not its GameObject;
                // clearing the field stops later Escape presses from acting again.
                GameObject.Destroy(mWebView);
                mWebView = null;
            }
        }
    }
}
