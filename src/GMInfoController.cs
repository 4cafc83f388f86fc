/*
 * Runs a help panel. On Start it shows only those mMetuxGameObjects entries whose name matches a
 * configured platform string. When a config flag is set, it also shows the local user ID and
 * subscribes to unregister and clear-role events. It then sets up the discuss button and wires
 * three buttons to handlers. Each button action either opens a localized URL in a web view or runs
 * a configured platform call, with a parameter if one is set. The unregister chain runs from an
 * SDK callback to a clear-role message and then to the ClearRole event, which returns to the login
 * scene.
 */
using System;
using UnityEngine;
using net_protocol;

public class GmInfoController : MonoBehaviour
{


    private const string consultURl =
        "http://support.example/question/question.php";
    public GameObject BtnGm;

    public GameObject BtnDisCuss;
    public GameObject BtnFeedback;

    public UILabel KakaoUserIDLabel;
    public UILabel DiscussLabel;


    private string nowtime;

    /// <summary>
    /// Set only by OpenDisCuss. Update destroys it and sets it to null when the Android back key is
    /// pressed.
    /// </summary>
    private WebViewObject mWebView;


    /// <summary>
    /// Each entry is shown only if its name equals the configured platform string. Every entry is
    /// hidden when that string is empty.
    /// </summary>
    public GameObject[] mMetuxGameObjects;


    void Start()
    {
        
        string stopShowGMInfoPlatformName = PlatformSDKConfig.SharedInstance().GetStringConfig(PlatformSDKConfig.ShowGMInfoName, string.Empty);
        if(mMetuxGameObjects != null && mMetuxGameObjects.Length > 0 )
        {
            for(int i = 0,imax = mMetuxGameObjects.Length; i < imax; ++i)
            {
                if(string.IsNullOrEmpty(stopShowGMInfoPlatformName))
                {
                    mMetuxGameObjects[i].SetActive(false);
                }
                else
                {
                    // The comparison is an exact, case-sensitive string match. For example, a
                    // config value of "A" shows only objects named "A".
                    if(stopShowGMInfoPlatformName.Equals(mMetuxGameObjects[i].gameObject.name) == true)
                    {
                        mMetuxGameObjects[i].SetActive(true);
                    }
                    else
                    {
                        mMetuxGameObjects[i].SetActive(false);
                    }
                }
            }
        }
		// The same flag decides both the subscriptions here and the removals in OnDestroy, so the
		// two must read it the same way for the handlers to be detached.
		bool isShowKr =  PlatformSDKConfig.SharedInstance().GetBoolConfig(PlatformSDKConfig.IsShowActionForKr, false);
		if(isShowKr == true)
		{
	        KakaoUserIDLabel.text = "UserID: " + PlatformLogicManager.SharedManager().CallGetProperty<long>("LocalUserID").ToString();
	        // The unregister path: this SDK callback goes to OnSdk2UnityUnregister, which sends
	        // the clear-role message. The ClearRole event then triggers OnServerClearRole.
	        PlatformSDKController.mSelf.Sdk2UnityUnregister += OnSdk2UnityUnregister;
	        Singleton<Client>.Instance.ClearRole += OnServerClearRole;
		}
        SetDiscussStatuse(GameDefine.PingTaiType);

        Button.SetDelegateToButton(BtnGm, JumpTo);
        Button.SetDelegateToButton(BtnDisCuss, OpenDisCuss);
        Button.SetDelegateToButton(BtnFeedback, OpenFeedBack);

        // The key is built from PingTaiType, so type 3 reads "FeedBack_3". Empty text hides the
        // feedback button instead of relabelling it.
        string FeedbackTitle = Singleton<InnerLocalization>.Instance.GetLocalizationText("FeedBack_"+GameDefine.PingTaiType);
        if(string.IsNullOrEmpty(FeedbackTitle) == false)
        {
            // This searches inactive children too and takes the first UILabel, so indexing [0]
            // needs the button to hold at least one label.
            UILabel txt = BtnFeedback.GetComponentsInChildren<UILabel>(true)[0];
            txt.text = FeedbackTitle;
        }else{
            BtnFeedback.SetActive(false);
        }
        
    }

    void OnDestroy()
    {
        bool isShowKr =  PlatformSDKConfig.SharedInstance().GetBoolConfig(PlatformSDKConfig.IsShowActionForKr, false);
        if(isShowKr == true)
        {
            PlatformSDKController.mSelf.Sdk2UnityUnregister -= OnSdk2UnityUnregister;
            Singleton<Client>.Instance.ClearRole -= OnServerClearRole;
        }
    }

    private void OpenDisCuss()
    {
        // A localized URL for the current PingTaiType takes precedence. Only when it is empty does
        // the configured platform action run, and with no action nothing happens.
        string url = Singleton<InnerLocalization>.Instance.GetLocalizationText("Discuss_Addr_"+GameDefine.PingTaiType);
		if(string.IsNullOrEmpty(url) == true)
		{
            string action = PlatformSDKConfig.SharedInstance().GetStringConfig(PlatformSDKConfig.DiscussBtnAction, string.Empty);
            // The default is null, not empty, so an unset parameter can be told apart and the
            // one-argument Call overload is used.
            string param = PlatformSDKConfig.SharedInstance().GetStringConfig(PlatformSDKConfig.DiscussBtnActionParam , null);
            Debug.Log("GmInfoController::OpenDisCuss->action = " + action + " parame = " + ((param == null) ? "null":param));
            if(string.IsNullOrEmpty(action) == true)
            {
				return;
            }else{
                if(param == null)
                {
                    Singleton<PlatformCall>.Instance.Call(action);
                }
                else
                {
                    Singleton<PlatformCall>.Instance.Call(action, param);
                }
            }
		}
		else
		{
			// The reference is kept so Update can close this web view on the Android back key.
			mWebView = WebViewObject.CreateWebViewAndJumpToURL(this.gameObject, url);
		}
    }

    private void onLeavePlatform(string msg)
    {
        Singleton<Client>.Instance.QuitGame();
    }

    private void OpenFeedBack()
    {
        // An empty action makes the feedback button do nothing. The parameter follows the same
        // null rule as in OpenDisCuss.
        string feedbackPlatformAction = PlatformSDKConfig.SharedInstance().GetStringConfig(PlatformSDKConfig.FeedbackBtnAction, string.Empty);
        if (!string.IsNullOrEmpty(feedbackPlatformAction))
        {
            string feedbackPlatformParam = PlatformSDKConfig.SharedInstance().GetStringConfig(PlatformSDKConfig.FeedbackBtnActionParam, null);
            Debug.Log("GmInfoController::OpenFeedBack->action = " + feedbackPlatformAction + " parame = " + ((feedbackPlatformParam == null) ? "null" : feedbackPlatformParam));
            if (feedbackPlatformParam == null)
            {
                Singleton<PlatformCall>.Instance.Call(feedbackPlatformAction);
            }
            else
            {
                Singleton<PlatformCall>.Instance.Call(feedbackPlatformAction, feedbackPlatformParam);
            }
        }
    }

    private void SetDiscussStatuse(int PingTaiType)
    {
        string text = Singleton<InnerLocalization>.Instance.GetLocalizationText("Discuss_" + PingTaiType);
        if (string.IsNullOrEmpty(text))
        {
            Helper.SetGameObjVisibleIfNot(BtnDisCuss, false);
        }
        else
        {
            // Disables the LocalizationLabelText component on DiscussLabel, then writes the
            // localized discuss text into the label directly.
            LocalizationLabelText lable = DiscussLabel.gameObject.GetComponent<LocalizationLabelText>();
            lable.enabled = false;
            DiscussLabel.text = text;

            // This default overload skips inactive children, and a missing label is tolerated.
            UILabel blbl = BtnDisCuss.GetComponentInChildren<UILabel>();
            if (blbl != null)
            {
                blbl.text = text;
            }
            
            Helper.SetGameObjVisibleIfNot(BtnDisCuss, true);
        }
    }

    private void JumpTo()
    {
        Client.DoUINodeShow("GMrelationUI", true);
    }

    /// <summary>
    /// If go already holds a WebViewObject, that component is returned as is and URL is neither
    /// loaded nor shown. Otherwise a new one is added, initialised, loaded and made visible.
    /// </summary>
    public static WebViewObject CreateWebViewAndJumpToURL(GameObject go, string URL)
    {
        WebViewObject webView = go.GetComponent<WebViewObject>();
        if (webView == null)
        {
            webView = go.AddComponent<WebViewObject>();
            webView.Init(
              (string msg) =>
              {
                  Debug.Log(string.Format("CallFromJS[{0}]", msg));
                  // Any message from the page closes the view. This clears only the captured
                  // local, not references callers already hold.
                  Destroy(webView);
                  webView = null;
              });
            // On iPhone this injects window.Unity.call, which passes a message by briefly
            // inserting an iframe whose src uses the 'unity:' scheme.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                webView.EvaluateJS(
                  @"window.addEventListener('load', function() {" +
                  @"	window.Unity = {" +
                  @"		call:function(msg) {" +
                  @"			var iframe = document.createElement('IFRAME');" +
                  @"			iframe.setAttribute('src', 'unity:' + msg);" +
                  @"			document.documentElement.appendChild(iframe);" +
                  @"			iframe.parentNode.removeChild(iframe);" +
                  @"			iframe = null;" +
                  @"		}" +
                  @"	}}, false);");
            }
            webView.LoadURL(URL);
            webView.SetVisibility(true);
        }
        return webView;
    }

    private string GetMD5ByNameAndKey()
    {
        string NameStr = Singleton<CClientConfig>.Instance.UserName;
        string Key = "<SIGN_KEY>";
        // The hash input is the user name, the key and nowtime joined in that order with no
        // separators.
        string MD5Str = MD5.Encrypt(NameStr + Key + nowtime);
        return MD5Str;
    }


    void Update()
    {
        if (Application.platform == RuntimePlatform.Android )
        {
            // Only the view stored in mWebView is closed here. Views opened through OnConsultGm or
            // ContactGM are not.
            if (mWebView != null && Input.GetKeyDown(KeyCode.Escape))
            {
                Destroy(mWebView);
                mWebView = null;
            }
        }
    }

    void OnClearRole()
    {
        MessageBox mb = new MessageBox();
        // The platform unregister call is made only when the box is confirmed. No handler is given
        // for the other choice.
        mb.Show(CDataMgr.GetText(8714), gameObject, () =>
        {
            //kakao sdk
            Singleton<PlatformCall>.Instance.Call("U3dUnregister");
        }, null);
    }

    void OnSdk2UnityUnregister(string msg)
    {
        //发送注销指令
        CClientSendMessage.SendClearRole();
    }

    void OnServerClearRole()
    {
        // The network disconnects before the login scene loads with the login client state. Unused
        // assets are unloaded afterwards.
        Client.NetWork.DisConnect();
        Singleton<Client>.Instance.AsyncLoadLevel(PlatformLogicManager.SharedManager().CallGetProperty<string>("LoginSceneName"), EClientState.E_CS_KakaoLogin);
        Resources.UnloadUnusedAssets();
    }

    void OnConsultGm()
    {
        Debug.Log("OnConsultGm");
        WebViewObject.CreateWebViewAndJumpToURL(this.gameObject, consultURl);
    }
    private void ContactGM()
    {
        // Nothing happens when GMJumpURL is empty. The URL is a format string taking the stored
        // user, then the server name, then the role name. The last two are percent-escaped, so "S
        // 1" becomes "S%201".
        if (!string.IsNullOrEmpty(GameDefine.GMJumpURL))
        {
            var serverName = Uri.EscapeDataString(PlayerPrefsEx.GetString("lastServerName"));
            var roleName = Uri.EscapeDataString(Client.ClientRole.name);
            string url = string.Format(GameDefine.GMJumpURL, PlayerPrefs.GetString("arther_user"),serverName, roleName);
            CreateWebViewAndJumpToURL(this.gameObject, url);
        }
    }

    private void ShowTicketView()
    {
        Singleton<PlatformCall>.Instance.Call("U3dShowTicketView");
    }
}
