using UnityEngine;

/// <summary>
/// The way to the recharge page, for when the player has too few diamonds.
/// </summary>
public class CashController
{
    /// <summary>
    /// Opens the recharge page (CashURL of the config) in a web view on go. Diamonds come only
    /// with the server's balance answer. Nothing opens when the server list offers no pay or no
    /// page is configured.
    /// </summary>
    public static void goToCash(GameObject go)
    {
        ServerlistAnalyse serverList = Singleton<Client>.Instance.ServerlistResult;
        if ((serverList != null && !serverList.SupportPay) || string.IsNullOrEmpty(GameDefine.m_CashURL))
        {
            Debug.Log("CashController: no recharge page");
            return;
        }
        GmInfoController.CreateWebViewAndJumpToURL(go, GameDefine.m_CashURL);
    }
}
