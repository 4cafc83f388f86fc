using UnityEngine;

/// <summary>
/// Asks the pay SDK (Mi, Apple) for its product list after login, so that purchases can be offered.
/// A purchase itself is paid and granted only through the SDK and the server's answer.
/// </summary>
public class CustomPayDownload : MonoBehaviour
{
    /// <summary>
    /// Nothing is asked when the server list does not offer pay.
    /// </summary>
    public void DownloadProduct()
    {
        ServerlistAnalyse serverList = Singleton<Client>.Instance.ServerlistResult;
        if (serverList != null && !serverList.SupportPay)
            return;
        Singleton<PlatformCall>.Instance.Call("U3dDownloadProduct", GameDefine.GoodsName);
    }
}
