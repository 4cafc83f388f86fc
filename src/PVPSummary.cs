using UnityEngine;

/// <summary>
/// The result screen of an arena fight: won or lost and, for a live arena fight, the prestige,
/// honour, points and medals it brought. Its exit goes back to the arena screen, or to the
/// tournament once the server has ended a tournament fight.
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

    private bool m_bPvsEnded;

    void Awake()
    {
        if (ExitButton != null)
        {
            Button.SetDelegateToButton(ExitButton, OnExitClick);
        }
        Client.Pvp.WorldWarPviEnd += OnWorldWarPviEnd;
    }

    void OnDestroy()
    {
        Client.Pvp.WorldWarPviEnd -= OnWorldWarPviEnd;
    }

    private void OnWorldWarPviEnd(net_protocol.S2CWorldWarPviEnd end)
    {
        m_bPvsEnded = true;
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
        if (m_bPvsEnded && Client.PvStrideMgr.bPvsBattle)
        {
            Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDWAR_ENTER);
            Client.PvStrideMgr.bPvsBattle = false;
            return;
        }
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
