/*
 * Every Show and ShowSingleBtn overload goes through Create, which loads the prefab from
 * Resources, adds an instance under parentGO, sets its local z to the depth and hands the message
 * to the instance's UIMessageBoxController. The calling overload then stores delegates or a
 * callback object on that controller and may relabel its buttons. Show uses the two-button prefab,
 * while ShowSingleBtn uses the single-button one unless a prefab path is passed. When Create
 * returns null, nothing is wired.
 */
using UnityEngine;

/// <summary>
/// Creates a confirmation box under a parent object. OK and cancel run the given delegates and send
/// OnMessageBoxClickOK / OnMessageBoxClickCancel to the callback object; the box then destroys
/// itself (see UIMessageBoxController).
/// </summary>
public class MessageBox
{
    public delegate void OnOK();
    public delegate void OnCancel();
    public delegate void OnCheckBox();

    /// <summary>
    /// Used as the local z by every overload that takes no depth, so those boxes sit at z -10 under
    /// their parent.
    /// </summary>
    private const int DefaultMessageBoxUIDepth = -10;

    private const string TwoButtonPrefab = "Prefab/UI/MessageBox";
    private const string SingleButtonPrefab = "Prefab/UI/MessageBoxSingle";

    public void Show(string message, GameObject parentGO, OnOK onOK, OnCancel onCancel)
    {
        // Create returns null when the prefab is missing, and also when the instance has no
        // UIMessageBoxController; in that second case the instance stays under the parent with no
        // message and no handlers.
        UIMessageBoxController box = Create(TwoButtonPrefab, message, parentGO, DefaultMessageBoxUIDepth);
        if (box != null)
        {
            box.mOnOK = onOK;
            box.mOnCancel = onCancel;
        }
    }

    public void Show(string message, GameObject parentGO, OnOK onOK)
    {
        Show(message, parentGO, onOK, null);
    }

    public void Show(string message, GameObject parentGO, GameObject callbackGO)
    {
        Show(message, parentGO, callbackGO, DefaultMessageBoxUIDepth);
    }

    /// <summary>
    /// The answer goes to callbackGO only; depth is the box's local z under the parent.
    /// </summary>
    public void Show(string message, GameObject parentGO, GameObject callbackGO, int depth)
    {
        UIMessageBoxController box = Create(TwoButtonPrefab, message, parentGO, depth);
        if (box != null)
        {
            box.CallbackGO = callbackGO;
        }
    }

    public void Show(string message, GameObject parentGO, OnOK onOK, OnCancel onCancel, string okText, string cancelText)
    {
        UIMessageBoxController box = Create(TwoButtonPrefab, message, parentGO, DefaultMessageBoxUIDepth);
        if (box != null)
        {
            box.mOnOK = onOK;
            box.mOnCancel = onCancel;
            // SetButtonText skips null text, so passing null for either label keeps the prefab's
            // own text.
            SetButtonText(box.m_OkBtn, okText);
            SetButtonText(box.m_CancelBtn, cancelText);
        }
    }

    /// <summary>
    /// With showCheckBox the box has a tick; onCheck runs on OK only when the tick is set.
    /// </summary>
    public void Show(string message, GameObject parentGO, OnOK onOK, OnCancel onCancel, bool showCheckBox, OnCheckBox onCheck, int depth)
    {
        UIMessageBoxController box = Create(TwoButtonPrefab, message, parentGO, depth);
        if (box != null)
        {
            box.mOnOK = onOK;
            box.mOnCancel = onCancel;
            box.mOnCheck = onCheck;
            // Without a CheckBox object the tick keeps the prefab's visibility, but onCheck is
            // still stored.
            if (box.CheckBox != null)
            {
                box.CheckBox.SetActive(showCheckBox);
            }
        }
    }

    public void ShowSingleBtn(string message, GameObject parentGO)
    {
        ShowSingleBtn(message, parentGO, null);
    }

    public void ShowSingleBtn(string message, GameObject parentGO, OnOK onOK)
    {
        UIMessageBoxController box = Create(SingleButtonPrefab, message, parentGO, DefaultMessageBoxUIDepth);
        if (box != null)
        {
            box.mOnOK = onOK;
        }
    }

    public void ShowSingleBtn(string message, GameObject parentGO, OnOK onOK, string okText)
    {
        // Delegates to the prefab-path overload with the single-button prefab, so both routes
        // share one wiring path.
        ShowSingleBtn(SingleButtonPrefab, message, parentGO, onOK, okText);
    }

    public void ShowSingleBtn(string prefabPath, string message, GameObject parentGO, OnOK onOK, string okText)
    {
        UIMessageBoxController box = Create(prefabPath, message, parentGO, DefaultMessageBoxUIDepth);
        if (box != null)
        {
            box.mOnOK = onOK;
            SetButtonText(box.m_OkBtn, okText);
        }
    }

    private UIMessageBoxController Create(string prefabPath, string message, GameObject parentGO, int depth)
    {
        GameObject prefab = (GameObject)Resources.Load(prefabPath, typeof(GameObject));
        if (prefab == null)
        {
            // The message goes into the log so a box that could not be shown can still be traced
            // to its text.
            Debug.LogError("MessageBox prefab " + prefabPath + " not found; message: " + message);
            return null;
        }
        // NGUITools.AddChild instantiates the prefab as a child of parentGO.
        GameObject insGameObject = NGUITools.AddChild(parentGO, prefab);
        // Only z is changed; x and y keep what AddChild gave the instance, so the depth never
        // moves the box on screen.
        Vector3 lp = insGameObject.transform.localPosition;
        lp.z = depth;
        insGameObject.transform.localPosition = lp;
        UIMessageBoxController box = insGameObject.GetComponent<UIMessageBoxController>();
        if (box != null)
        {
            box.Message = message;
        }
        return box;
    }

    private static void SetButtonText(UIImageButton button, string text)
    {
        if (button == null || text == null)
        {
            return;
        }
        // Inactive labels are included, and only the first label found takes the text; a button
        // with no label is left as it is.
        UILabel[] labels = button.GetComponentsInChildren<UILabel>(true);
        if (labels.Length > 0)
        {
            labels[0].text = text;
        }
    }
}
