using UnityEngine;

/// <summary>
/// The hall's screen manager on MainUIPanel: each feature screen is a child of it named after the
/// screen. Client.DoUINodeShow(name, flag) shows or hides that child; Client.DoOpenUI(parms, name)
/// shows it and hands it parms (message OnOpenUI).
/// </summary>
public class UIViewController : MonoBehaviour
{
    void Awake()
    {
        Singleton<Client>.Instance.UINodeShow += ShowNode;
        Singleton<Client>.Instance.OpenUI += OnOpenUI;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.UINodeShow -= ShowNode;
        Singleton<Client>.Instance.OpenUI -= OnOpenUI;
    }

    public void ShowNode(string nodeName, bool openFlag)
    {
        Transform node = transform.FindChild(nodeName);
        if (node == null)
        {
            Debug.LogWarning("UIViewController: no screen " + nodeName);
            return;
        }
        node.gameObject.SetActive(openFlag);
    }

    void OnOpenUI(object parms, string what)
    {
        Transform node = transform.FindChild(what);
        if (node == null)
        {
            Debug.LogWarning("UIViewController: no screen " + what);
            return;
        }
        node.gameObject.SetActive(true);
        if (parms != null)
        {
            node.gameObject.SendMessage("OnOpenUI", parms, SendMessageOptions.DontRequireReceiver);
        }
    }
}
