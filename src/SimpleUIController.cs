using UnityEngine;

/// <summary>
/// A small box over the hall: its button opens the hall screen nodeName through the hall's screen
/// manager and closes the box.
/// </summary>
public class SimpleUIController : MonoBehaviour
{
    public UIViewController ui_core_controller;
    public string nodeName;

    void OnOpenNode()
    {
        if (ui_core_controller != null && !string.IsNullOrEmpty(nodeName))
        {
            ui_core_controller.ShowNode(nodeName, true);
        }
        Destroy(gameObject);
    }
}
