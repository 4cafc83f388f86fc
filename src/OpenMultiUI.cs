using UnityEngine;

/// <summary>
/// A button that switches several screens at once: a click hides closeObjects and shows openObjects.
/// </summary>
public class OpenMultiUI : MonoBehaviour
{
    public GameObject[] closeObjects;
    public GameObject[] openObjects;

    void OnClick()
    {
        if (closeObjects != null)
        {
            foreach (GameObject go in closeObjects)
            {
                if (go != null)
                {
                    go.SetActive(false);
                }
            }
        }
        if (openObjects != null)
        {
            foreach (GameObject go in openObjects)
            {
                if (go != null)
                {
                    go.SetActive(true);
                }
            }
        }
    }
}
