/*
 * Bridges the native platform SDK and the game. One controller instance registers its GameObject
 * name with the platform layer and then receives the SDK's string callbacks in the private
 * handlers. Those handlers run the login, logout, leave and exit flows and raise matching events.
 * The setup flow goes from InitSDK to onSdkInitFinish to an optional configured method found by
 * reflection, and then to onListFinish, which starts passport or account login. onLoginFinish
 * turns the SDK login result into an auth request. Behaviour branches on values from
 * PlatformSDKConfig.
 */
using UnityEngine;
using System;
using System.Reflection;

public class PlatformSDKController : MonoBehaviour {

    public delegate void OnSdkInitFinishDelegate(string msg);

    public delegate void onListFinishDelegate(string msg);

    public delegate void onLoginFinishDelegate(string msg);

    public delegate void onLoginFailedDelegate(string msg);

    public delegate void OnPayFinishDelegate(string msg);

    public delegate void onLeavePlatformDelegate(string msg);

    public delegate void onCancelLoginDelegate(string msg);

    public delegate void onSdkExitDelegate(string msg);

    public delegate void OnSdk2UnityLocalUserDelegate(string msg);

    public delegate void OnSdk2UnityFriendsDelegate(string msg);

    public delegate void OnSdk2UnityLogoutDelegate(string msg);

    public delegate void OnSdk2UnityUnregisterDelegate(string msg);

    public delegate void OnSdk2UnitySendMessageDelegate(string msg);

    public delegate void OnSdk2UnityPostStoryDelegate(string msg);

    public delegate void OnSdk2UnityDebugDelegate(string msg);

    public delegate void OnSdk2UnityCommonErrorDelegate(string msg);

    public delegate void OnSdk2UnitySendMessageErrorDelegate(string msg);

    public delegate void OnSdk2UnityPostStoryErrorDelegate(string msg);

    public delegate void OnSdk2UnityFriendsErrorDelegate(string msg);

    public delegate void OnSdk2UnityLogoutErrorDelegate(string msg);

    public delegate void OnSdk2UnityUnregisterErrorDelegate(string msg);

    public delegate void OnSdk2UnityBindSuccessDelegate(string msg);


    public event OnSdkInitFinishDelegate SdkInitFinish;

    public event onListFinishDelegate ListFinish;

    public event onLoginFinishDelegate LoginFinish;

    public event onLoginFailedDelegate LoginFailed;

    public event OnPayFinishDelegate PayFinish;

    public event onLeavePlatformDelegate LeavePlatform;

    public event onCancelLoginDelegate CancelLogin;

    public event onSdkExitDelegate SdkExit;

    public event OnSdk2UnityLocalUserDelegate Sdk2UnityLocalUser;

    public event OnSdk2UnityFriendsDelegate Sdk2UnityFriends;

    public event OnSdk2UnityLogoutDelegate Sdk2UnityLogout;

    public event OnSdk2UnityUnregisterDelegate Sdk2UnityUnregister;

    public event OnSdk2UnitySendMessageDelegate Sdk2UnitySendMessage;

    public event OnSdk2UnityPostStoryDelegate Sdk2UnityPostStory;

    public event OnSdk2UnityDebugDelegate Sdk2UnityDebug;

    public event OnSdk2UnityCommonErrorDelegate Sdk2UnityCommonError;

    public event OnSdk2UnitySendMessageErrorDelegate Sdk2UnitySendMessageError;

    public event OnSdk2UnityPostStoryErrorDelegate Sdk2UnityPostStoryError;

    public event OnSdk2UnityFriendsErrorDelegate Sdk2UnityFriendsError;

    public event OnSdk2UnityLogoutErrorDelegate Sdk2UnityLogoutError;

    public event OnSdk2UnityUnregisterErrorDelegate Sdk2UnityUnregisterError;

    public event OnSdk2UnityBindSuccessDelegate Sdk2UnityBindSuccess;


    /// <summary>
    /// The one live controller; Awake keeps the first instance, and reflective calls in
    /// onSdkInitFinish are made on it.
    /// </summary>
    public static PlatformSDKController mSelf = null;
    public CustomPayDownload mPay;
    /// <summary>
    /// A second controller removes only itself (the component), not its GameObject, and returns
    /// before adding a pay component.
    /// </summary>
    void Awake()
    {
        if (mSelf != null && mSelf != this)
        {

            Destroy(this);
            return;
        }
        mSelf = this;
        mPay = this.gameObject.AddComponent<CustomPayDownload>();

    }

    /// <summary>
    /// Passes this GameObject's name through two platform calls so the platform side can address
    /// this object by name.
    /// </summary>
    public void InitSDK()
    {
        Debug.Log("Unity::InitSDK");
        Singleton<PlatformCall>.Instance.Call("SetMessageObjName", this.gameObject.name);
        Singleton<PlatformCall>.Instance.Call("U3dSetKakaoMessageObjName", this.gameObject.name);
    }



    /// <summary>
    /// The subscription is paired with the removal in OnDisable, so a disabled controller gets no
    /// LoginSuccess calls.
    /// </summary>
    void OnEnable()
    {
        Singleton<Client>.Instance.LoginSuccess += LoginSuccess;
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.LoginSuccess -= LoginSuccess;
    }

    private void LoginSuccess()
    {
        // PlayerPrefs.GetInt returns 0 when "lastServerID" was never saved, so 0 is sent in that
        // case.
        Singleton<PlatformCall>.Instance.Call("U3dSetSid", PlayerPrefs.GetInt("lastServerID").ToString());

        // Only these two pay types download the product list after login; other pay types skip it.
        if (PlatformSDKConfig.lkPayType == SDKPayType.SDK_PAY_Type_Mi || PlatformSDKConfig.lkPayType == SDKPayType.SDK_PAY_Type_Apple)
        {
            mPay.DownloadProduct();
        }
    }

    private void onSdkInitFinish(string msg)
    {
        Debug.Log("Unity::onSdkInitFinish");

        // An empty or "null" LoginFunciton value goes straight to onListFinish. Otherwise the
        // named method is called, and that method decides whether onListFinish follows.
        string fuctionName = PlatformSDKConfig.SharedInstance().GetStringConfig(PlatformSDKConfig.LoginFunciton, string.Empty);
        if (string.IsNullOrEmpty(fuctionName))
        {
            onListFinish(msg);
        }
        else
        {
            // The flags cover non-public members only, so a public method name here gives null and
            // nothing is invoked. CallU3dLogin and CallSetMuteAndLogin are private and so can be
            // found.
            MethodInfo info = typeof(PlatformSDKController).GetMethod(fuctionName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
            Debug.Log("Unity:: MethodInfo is Null (" + (info == null));

            if (info != null)
            {
                // The target must take exactly one string argument, or Invoke throws.
                info.Invoke(mSelf, new object[] { msg });
            }
        }




        // Raised after the login step above has been started, whether or not a method was found.
        if (SdkInitFinish != null)
        {
            SdkInitFinish(msg);
        }


    }

    void CallU3dLogin(string msg)
    {
        Debug.Log("Unity::CallU3dLogin: " + msg);

       Singleton<PlatformCall>.Instance.Call("U3dLogin", string.Empty);
    }

    /// <summary>
    /// Applies a sound setting from the SDK message, then continues with the normal login path. For
    /// {"isMusic":0}, Mute becomes true, "Mute" is saved as 1 and the listener is muted; any other
    /// number unmutes.
    /// </summary>
    void CallSetMuteAndLogin(string msg)
    {
        JSONObject jsonObj = JSONConvert.DeserializeObject(msg);
        if (jsonObj!=null&&jsonObj.ContainsKey("isMusic"))
        {
            int ret = int.Parse(jsonObj["isMusic"].ToString());
            bool bIsMute = ret == 0?true:false;
            Singleton<Client>.Instance.systemConfig.Mute = bIsMute;
            PlayerPrefs.SetInt("Mute",bIsMute? 1:0);
            PlayerPrefs.Save();
            
            BackMusic.Instance.SetLisetnerMute(bIsMute);
            Debug.Log("save mute"+Singleton<Client>.Instance.systemConfig.Mute);
        }

        // Runs even when the message is not JSON or has no isMusic key, so login always proceeds.
        onListFinish(msg);
    }
    private void onListFinish(string msg)
    {
        // The default of true means a missing lkAccount key selects the passport branch.
        bool isAccount = PlatformSDKConfig.SharedInstance().GetBoolConfig(PlatformSDKConfig.lkAccount, true);
        if (isAccount) // 说明使用通行证的方式进行登录
        {
            // 创建通行证
            if (!Singleton<CreatePassport>.Instance.Create())
            {
                // Reached when CreatePassport.Create returns false; stored credentials are then
                // sent with an empty extended header.
                CClientSendMessage.SendAuth(Singleton<CClientConfig>.Instance.UserName,
                    Singleton<CClientConfig>.Instance.PassWord, Singleton<CClientConfig>.Instance.UserType, string.Empty);
            }
        }
        else // 说明使用账户进行登录 
        {
            Client.DoAccountLogin(true);
            Client.DoLogin();
        }
        if (ListFinish != null) ListFinish(msg);
    }

    /// <summary>
    /// Builds uid, token and an extended header from the SDK login result and sends an auth
    /// request.
    /// </summary>
    private void onLoginFinish(string msg)
    {
        Singleton<PlatformCall>.Instance.Call("U3dPrintDebugLog", "onLoginFinish->msg received");

        
        // Sent before the message is checked, so it also goes out for an empty message.
        Singleton<PlatformCall>.Instance.Call("U3dInitServer", PlayerPrefs.GetInt("lastServerID").ToString());

		// An empty message sends no auth, but LoginFinish is still raised below.
		if (msg.Length > 0){
            JSONObject jsonObj = null;
		    string[] strTmps = new string[2]{string.Empty,string.Empty};
            string uid = string.Empty;
            string token = string.Empty;
            string headerExtended = string.Empty, refreshToken = string.Empty, timeStamp = string.Empty;
          
            bool isJson = false;
        
            // JSON is assumed only when the text starts with '{', ends with '}' and deserializes
            // to an object. Anything else is read as "uid=token".
            if(msg[0] == '{' && msg[msg.Length - 1] == '}')
            {
                jsonObj =  JSONConvert.DeserializeObject(msg);
                if (jsonObj != null)
                {

                    isJson = true;

                }
            }

            if (!isJson)
            {
                // The split is capped at two parts, so only the first '=' separates them.
                // "abc=x=y" gives uid "abc" and token "x=y".
                strTmps = msg.Split(new char[] { '=' }, 2);
                uid = strTmps[0];
                token = strTmps[1];
            }
            else
            {
                

                if (jsonObj["uid"] != null)
                {
                    uid = jsonObj["uid"].ToString();
                }


                if (jsonObj["token"] != null)
                {
                    token = jsonObj["token"].ToString();
                }

                if (jsonObj["time_stamp"] != null)
                {
                    timeStamp = jsonObj["time_stamp"].ToString();
                }

                if (jsonObj["uname"] != null)
                {
                    string uname = jsonObj["uname"].ToString();
                    // The same uname value is written into all three tagged slots of the extended
                    // header.
                    headerExtended = ("<SdkVersion>" + uname + "<Pad>" + uname + "<UnixTime>" + uname);
                }

                if (jsonObj["isBinded"] != null)
                {
                    // int.Parse needs a numeric isBinded; any positive value marks the account as
                    // bound.
                    int isBinded = int.Parse(jsonObj["isBinded"].ToString());
                    Singleton<PlatformCall>.Instance.Call("SetIsBinded", isBinded > 0);
                }



             
            }
        string companyID = PlatformSDKConfig.SharedInstance().GetStringConfig(PlatformSDKConfig.LanguageCompany,string.Empty);
		  // jsonObj is non-null only on the JSON path, so this extra header never applies to
		  // "uid=token" messages. The CPID and userid tags are appended after any uname tags.
		  if( companyID == "VietnamE1" && jsonObj != null )
		  {
			if( jsonObj.ContainsKey("CPID") && jsonObj.ContainsKey("userid") )
		  	{
	        	string extraInfo = "<CP_ID>{0}<Pad>{1}";
	        	headerExtended += string.Format(extraInfo,jsonObj["CPID"],jsonObj["userid"]);
			}
		}
		
            Singleton<PlatformCall>.Instance.Call("U3dPrintDebugLog", "onLoginFinish->uid=" + uid + ", extended = " + headerExtended);

            // GameDefine.PingTaiType is sent as the user type, whichever login format was parsed.
            // timeStamp is read above but not included.
            CClientSendMessage.SendAuth(uid, token, GameDefine.PingTaiType, headerExtended);
        }
        if (LoginFinish != null) LoginFinish(msg);
    }

    private void OnPayFinish(string msg)
    {
        if (PayFinish != null) PayFinish(msg);
    }

    /// <summary>
    /// LevelPlatformType 0 (also the default when absent) returns to login and 1 exits. Any other
    /// value only raises LeavePlatform, which is also raised after the first two.
    /// </summary>
    private void onLeavePlatform(string msg)
    {
        int eLevelPlatformType = PlatformSDKConfig.SharedInstance().GetIntConfig(PlatformSDKConfig.LevelPlatformType, 0);

        if (eLevelPlatformType == 0)
        {
            //返回登陆界面
            onSDKToLoginScene(msg);
        }
        else if (eLevelPlatformType == 1)
        {
            //退出游戏
            onSdkExit(msg);
        }
        
        if (LeavePlatform != null) LeavePlatform(msg);
    }

    private void onCancelLogin(string msg)
    {
        if (CancelLogin != null) CancelLogin(msg);
    }

    /// <summary>
    /// Reports through the same CancelLogin event as onCancelLogin, so subscribers cannot tell
    /// which callback fired.
    /// </summary>
    private void onLoginCancel(string msg)
    {
        if (CancelLogin != null) CancelLogin(msg);
    }

    private void onLoginFailed(string msg)
    {
        if (LoginFailed != null) LoginFailed(msg);
    }

    /// <summary>
    /// Uses the same 0 and 1 branching as onLeavePlatform, keyed on LogoutType, but raises no event
    /// of its own.
    /// </summary>
    private void onLogoutFinish(string msg)
    {
        int logoutType = PlatformSDKConfig.SharedInstance().GetIntConfig(PlatformSDKConfig.LogoutType, 0);

        if (logoutType == 0)
        {
            //返回登陆界面
            onSDKToLoginScene(msg);
        }
        else if (logoutType == 1)
        {
            //退出游戏
            onSdkExit(msg);
        }



    }

    /// <summary>
    /// With IsShowActionForKr absent or false the client's QuitGame runs; when true a dedicated
    /// login scene is loaded.
    /// </summary>
    private void onSDKToLoginScene(string msg)
    {

        bool isAction = PlatformSDKConfig.SharedInstance().GetBoolConfig(PlatformSDKConfig.IsShowActionForKr, false);

        if (!isAction)
        {
            Singleton<Client>.Instance.QuitGame();
        }
        else
        {
            Application.LoadLevel("KakaoLoginScene");
        }
       

    }

    /// <summary>
    /// The network is disconnected first and SdkExit subscribers run before Application.Quit is
    /// requested.
    /// </summary>
    private void onSdkExit(string msg)
    {

        Client.NetWork.DisConnect();
        if (SdkExit != null) SdkExit(msg);
        Application.Quit();
    }

    /// <summary>
    /// Quits without disconnecting or raising SdkExit, unlike onSdkExit.
    /// </summary>
    private void onDownloadNewVersion(string msg)
    {
        Application.Quit();
    }



    private void OnSdk2UnityLocalUser(string msg)
    {
        if (Sdk2UnityLocalUser != null) Sdk2UnityLocalUser(msg);

    }

    private void OnSdk2UnityFriends(string msg)
    {
        if (Sdk2UnityFriends != null) Sdk2UnityFriends(msg);

    }

    private void OnSdk2UnityLogout(string msg)
    {
        if (Sdk2UnityLogout != null) Sdk2UnityLogout(msg);

    }
    private void OnSdk2UnityUnregister(string msg)
    {
        if (Sdk2UnityUnregister != null) Sdk2UnityUnregister(msg);

    }

    private void OnSdk2UnitySendMessage(string msg)
    {
        if (Sdk2UnitySendMessage != null) Sdk2UnitySendMessage(msg);

    }

    private void OnSdk2UnityPostStory(string msg)
    {
        if (Sdk2UnityPostStory != null) Sdk2UnityPostStory(msg);

    }

    private void OnSdk2UnityDebug(string msg)
    {
        if (Sdk2UnityDebug != null) Sdk2UnityDebug(msg);

    }

    private void OnSdk2UnityCommonError(string msg)
    {
        if (Sdk2UnityCommonError != null) Sdk2UnityCommonError(msg);

    }

    private void OnSdk2UnitySendMessageError(string msg)
    {
        if (Sdk2UnitySendMessageError != null) Sdk2UnitySendMessageError(msg);

    }

    private void OnSdk2UnityPostStoryError(string msg)
    {
        if (Sdk2UnityPostStoryError != null) Sdk2UnityPostStoryError(msg);

    }

    private void OnSdk2UnityFriendsError(string msg)
    {
        if (Sdk2UnityFriendsError != null) Sdk2UnityFriendsError(msg);

    }

    private void OnSdk2UnityLogoutError(string msg)
    {
        if (Sdk2UnityLogoutError != null) Sdk2UnityLogoutError(msg);

    }

    private void OnSdk2UnityUnregisterError(string msg)
    {
        if (Sdk2UnityUnregisterError != null) Sdk2UnityUnregisterError(msg);

    }

    private void OnSdk2UnityShowMessage(string msg)
    {
        // Passes the SDK text straight to the on-screen notice, with zero for both of the call's
        // other arguments.
        Client.DoTishiCentre(0, msg, 0);
    }

    private void OnSendRigister(string msg)
    {
        CClientSendMessage.SendRegisterId(msg);
    }

    /// <summary>
    /// The bound flag is set on the platform side before subscribers are told.
    /// </summary>
    private void OnSdk2UnityBindSuccess(string msg)
    {

        Singleton<PlatformCall>.Instance.Call("SetIsBinded", true);

        if (Sdk2UnityBindSuccess != null) Sdk2UnityBindSuccess(msg);
    }
    
    void OnDestroy()
    {
        // This also runs for a duplicate controller removed in Awake, which leaves the SDK alone.
        if (mSelf == this)
            Singleton<PlatformCall>.Instance.Call("U3dDeinit", new object[]{});
        
        Debug.Log("PlatformSDKController OnDestroy");
    }
}
