/*
 * Calls Client.Instance.Update once per frame. While the component is enabled, it listens for the
 * client's NetDisconnect event, then opens the "disconnect" UI and unloads unused assets.
 */
using UnityEngine;

public class Disconnect : MonoBehaviour
{
    void Update()
    {
        Client.Instance.Update();
    }
    private void OnEnable()
    {
        Client.Instance.NetDisconnect += CloseOnDisconnect;       
    }

    /// <summary>
    /// Unsubscribing here keeps a disabled or destroyed component from still receiving the
    /// disconnect callback.
    /// </summary>
    private void OnDisable()
    {
        Client.Instance.NetDisconnect -= CloseOnDisconnect;
    }
    void CloseOnDisconnect()
    {
        Client.DoOpenUI(null, "disconnect");
        Resources.UnloadUnusedAssets();
    }
}
