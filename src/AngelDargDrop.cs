/*
 * When something is dropped on this object, it calls ResetMouse on the linked AngelBlessUI.
 */
using UnityEngine;

public class AngelDargDrop : MonoBehaviour {
    public AngelBlessUI BlessUI;
    void OnDrop()
    {
        BlessUI.ResetMouse();
    }
}
