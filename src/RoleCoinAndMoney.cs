/*
 * A coin widget shows the role's red diamond amount. It is filled once in Awake and again whenever
 * the client reports a red diamond change; blue and other diamond types are ignored.
 */
using UnityEngine;

public class RoleCoinAndMoney : MonoBehaviour
{
    public Coin m_RedDymondWidget;

    void Awake()
    {
        Client.Instance.DiamondChanged += new Client.OnDiamondChanged(OnDiamondChanged);
        SetRedCoin();
    }
    void OnDestroy()
    {
        Client.Instance.DiamondChanged -= new Client.OnDiamondChanged(OnDiamondChanged);
    }

    void SetRedCoin()
    {
        // Before a role exists, the widget keeps its previous value.
        if (Client.ClientRole != null)
        {
            m_RedDymondWidget.Money = Client.RedDiamond;
        }
    }

    void OnDiamondChanged(int type)
    {
        // The event passes an int that is cast to EDiamondTypes here.
        switch ((EDiamondTypes)type)
        {
            case EDiamondTypes.E_DIAMOND_RED:
                SetRedCoin();
                break;
            case EDiamondTypes.E_DIAMOND_BLUE:
                break;
            default:
                break;
        }
    } 
}
