using UnityEngine;

/// <summary>
/// The result screen of a PVE fight: won or lost, seconds used, best combo, monsters killed and
/// the stars won. Its exit goes back to the room of a tower or gang run, else to the hall.
/// </summary>
public class SummaryUI : MonoBehaviour
{
    public GameObject WinRoot;
    public GameObject LoseRoot;
    public UILabel TimeLabel;
    public UILabel ComboLabel;
    public UILabel KillLabel;
    public UISprite[] Stars;
    public string StarOnSprite = "star_on";
    public string StarOffSprite = "star_off";
    public GameObject ExitButton;

    void Awake()
    {
        if (ExitButton != null)
        {
            Button.SetDelegateToButton(ExitButton, OnExitClick);
        }
    }

    public void Open(bool win, int time, int maxCombo, int deathMonster, int star)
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
        if (TimeLabel != null)
        {
            TimeLabel.text = string.Format("{0:d2}:{1:d2}", time / 60, time % 60);
        }
        if (ComboLabel != null)
        {
            ComboLabel.text = maxCombo.ToString();
        }
        if (KillLabel != null)
        {
            KillLabel.text = deathMonster.ToString();
        }
        if (Stars != null)
        {
            for (int i = 0; i < Stars.Length; i++)
            {
                if (Stars[i] != null)
                {
                    Stars[i].spriteName = win && i < star ? StarOnSprite : StarOffSprite;
                }
            }
        }
    }

    private void OnExitClick()
    {
        gameObject.SetActive(false);
        if (Client.PveState == E_PVE_STATE.E_PVE_STATE_TOWER || Client.PveState == E_PVE_STATE.E_PVE_STATE_GANG)
        {
            Singleton<Client>.Instance.AsyncLoadLevel("RoomScene", EClientState.E_CS_RoomScene);
        }
        else
        {
            Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
        }
    }
}
