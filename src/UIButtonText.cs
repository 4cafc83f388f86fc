using UnityEngine;

/// <summary>
/// Sets the caption of a button: label, or the first label under the button.
/// </summary>
public class UIButtonText : MonoBehaviour
{
    public UILabel label;

    public void SetText(string text)
    {
        if (label == null)
        {
            UILabel[] labels = GetComponentsInChildren<UILabel>(true);
            if (labels.Length == 0)
            {
                return;
            }
            label = labels[0];
        }
        label.text = text;
    }
}
