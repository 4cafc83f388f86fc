using UnityEngine;

/// <summary>
/// A one-line message in the middle of the battle screen (waiting for the other players, auto
/// fight on, ...).
/// </summary>
public class SceneMessage : MonoBehaviour
{
    public UILabel MessageLabel;

    /// <summary>
    /// Takes the layout of the prefab it was made from and starts hidden.
    /// </summary>
    public void Init(Transform prefab)
    {
        if (prefab != null)
        {
            transform.localPosition = prefab.localPosition;
            transform.localRotation = prefab.localRotation;
            transform.localScale = prefab.localScale;
        }
        Visible = false;
    }

    public void Display(string text)
    {
        if (MessageLabel != null)
        {
            MessageLabel.text = text;
        }
        Visible = true;
    }

    public bool Visible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }
}
