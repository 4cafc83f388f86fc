using UnityEngine;

/// <summary>
/// Sets the UILabel on its object to the InnerLocalization text of its key each time it is
/// enabled; turn it off to write the label another way.
/// </summary>
public class LocalizationLabelText : MonoBehaviour
{
    public string key;

    void OnEnable()
    {
        UILabel label = GetComponent<UILabel>();
        if (label != null && !string.IsNullOrEmpty(key))
        {
            label.text = Singleton<InnerLocalization>.Instance.GetLocalizationText(key, label.text);
        }
    }
}
