using UnityEngine;

/// <summary>
/// The result screen of an arena fight: won or lost and, for a live arena fight, the prestige,
/// honour, points and medals it brought. Its exit goes back to the arena screen.
/// </summary>
public class PVPSummary : MonoBehaviour
{
    public GameObject WinRoot;
    public GameObject LoseRoot;
    public GameObject GainRoot;
    public UILabel PrestigeLabel;
    public UILabel HonorLabel;
    public UILabel PointLabel;
    public UILabel MedalLabel;
    public GameObject ExitButton;

    void Awake()
    {
        if (ExitButton != null)
        {
            Button.SetDelegateToButton(ExitButton, OnExitClick);
        }
    }

    /// <summary>
    /// The result of a fight against a stored opponent: nothing is gained on the spot.
    /// </summary>
    public void AsyncOpen(bool win)
    {
        Show(win);
        if (GainRoot != null)
        {
            GainRoot.SetActive(false);
        }
    }

    public void PvpOpen(bool win, long prestige, long honor, long point, long medal)
    {
        Show(win);
        if (GainRoot != null)
        {
            GainRoot.SetActive(true);
        }
        SetText(PrestigeLabel, prestige);
        SetText(HonorLabel, honor);
        SetText(PointLabel, point);
        SetText(MedalLabel, medal);
    }

    private void Show(bool win)
    {
        gameObject.SetActive(true);
        if (WinRoot != null)
        {
            WinRoot.SetActive(win);
        }
        if (LoseRoot != null)
        {
            LoseRoot.SetActive(!win);
        }
    }

    private void OnExitClick()
    {
        gameObject.SetActive(false);
        Client.NextScene = "PvPUI";
        Singleton<Client>.Instance.AsyncLoadLevel(Client.NextScene, EClientState.E_CS_PVPUI);
    }

    private static void SetText(UILabel label, long value)
    {
        if (label != null)
        {
            label.text = (value >= 0 ? "+" : string.Empty) + value;
        }
    }
}
