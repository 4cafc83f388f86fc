/*
 * Closes a panel by destroying the parent of the clicked object, so the close button must sit
 * directly under the panel root.
 */
using UnityEngine;

public class GvGUIClose : MonoBehaviour
{
    void OnClick()
    {
        Destroy(this.transform.parent.gameObject);
    }
}
