using UnityEngine;

/// <summary>
/// Shows the tips raised with Client.DoTishiCentre(textId, text, pos): in the centre, at the bottom
/// left (LEFT_BOTTOM) or as a scrolling line (TishiCentreWinNameEnum.ScrollLine). An empty text is
/// taken from the text table by textId. The pretty tips (Client.DoPrettyTishiCentre) show in the
/// centre.
/// </summary>
public class TishiCentreUI : MonoBehaviour
{
    public enum ENUM_TIP_POS
    {
        CENTER = 0,
        LEFT_BOTTOM = 1
    }

    public TishiCentreUIController CentreTip;
    public TishiCentreUIController LeftBottomTip;
    public TishiCentreUIController ScrollLineTip;

    void Awake()
    {
        Singleton<Client>.Instance.TishiCentreDisplay += OnTishiCentre;
        Singleton<Client>.Instance.PrettyTishiCentreDisplay += OnPrettyTishiCentre;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.TishiCentreDisplay -= OnTishiCentre;
        Singleton<Client>.Instance.PrettyTishiCentreDisplay -= OnPrettyTishiCentre;
    }

    void OnPrettyTishiCentre(int textId, string text, int color)
    {
        OnTishiCentre(textId, text, (int)ENUM_TIP_POS.CENTER);
    }

    void OnTishiCentre(int textId, string text, int pos)
    {
        if (string.IsNullOrEmpty(text) && textId != 0)
        {
            text = CDataMgr.GetText(textId);
        }
        TishiCentreUIController tip = CentreTip;
        if (pos == (int)ENUM_TIP_POS.LEFT_BOTTOM && LeftBottomTip != null)
        {
            tip = LeftBottomTip;
        }
        else if (pos == (int)TishiCentreWinNameEnum.ScrollLine && ScrollLineTip != null)
        {
            tip = ScrollLineTip;
        }
        if (tip != null)
        {
            tip.Display(text);
        }
        else
        {
            Debug.Log(text);
        }
    }
}
