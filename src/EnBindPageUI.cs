/*
 * Runs the account-binding page of the English login UI. OnBind checks the three fields through
 * EnLoginPageUI.inputCheck, builds a JSON object from them plus a stored id, logs a masked copy
 * and passes the real one to the platform layer. The answer comes back through the SDK
 * controller's bind-success event: Awake hooks OnBindOk to it when the controller exists, and
 * OnDestroy unhooks it. ShowBindLoginPage and ShowOnlyBindPage choose which buttons are visible
 * and then re-place them.
 */
using UnityEngine;

class EnBindPageUI : MonoBehaviour
{
    public UILabel UserName;
    public UILabel Password;
    public UILabel Email;
    public GameObject EnLoginUI;
    public GameObject BindButton;
    public GameObject LoginPageButton;
    void Awake()
    {
        if (PlatformSDKController.mSelf != null)
        {
            PlatformSDKController.mSelf.Sdk2UnityBindSuccess += OnBindOk;
        }
    }

    void OnDestroy()
    {
        if (PlatformSDKController.mSelf != null)
        {
            // Unhooking stops the SDK controller from holding a reference to a destroyed page and
            // calling into it.
            PlatformSDKController.mSelf.Sdk2UnityBindSuccess -= OnBindOk;
        }
    }
    void OnBind()
    {
        if (EnLoginPageUI.inputCheck(UserName.text, Password.text, Email.text))
        {
            // The id stored under this key is sent as r2Id. If no id is stored, an empty string is
            // sent.
            string r2Id = PlayerPrefs.GetString("arther_user", string.Empty);
            // Values are escaped before being placed into the JSON string literals.
            string formatString = "\"userName\":\"{0}\",\"userPass\":\"{1}\",\"email\":\"{2}\",\"r2Id\":\"{3}\"";
            string parameterString = string.Format(formatString, JsonEscape(UserName.text), JsonEscape(Password.text), JsonEscape(Email.text), JsonEscape(r2Id));
            string tojson = "{" + parameterString + "}";
            // This is the same payload with the password replaced by asterisks, so the debug log
            // never holds the real password. It is logged before the bind call is made.
            string logjson = "{" + string.Format(formatString, JsonEscape(UserName.text), "******", JsonEscape(Email.text), JsonEscape(r2Id)) + "}";
            Singleton<PlatformCall>.Instance.Call("U3dPrintDebugLog", logjson);
            Singleton<PlatformCall>.Instance.Call("U3dUserBind", tojson);
        }
        
    }

    void OnClose()
    {
        Destroy(gameObject);
    }

    internal static string JsonEscape(string s)
    {
        if (s == null) return string.Empty;
        System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
        foreach (char c in s)
        {
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                default:
                    if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4"));
                    else sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }


    void OnBindOk(string msg)
    {
        Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3051), 0);
        // On success the whole login UI is removed when its root is set. Otherwise only this page
        // is destroyed.
        if (EnLoginUI != null)
        {
            Destroy(EnLoginUI);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// The SDK's failure text is shown as given, with 1 as the last tip argument where the success
    /// tip uses 0.
    /// </summary>
    void onBindFail(string msg)
    {
        // 提示
        Client.DoTishiCentre(0, msg, 1);
    }

     void onRegisterFail(string msg)
    {
        Debug.Log("onRegisterFail in Enbind pageui msg:" + msg);
        Client.DoTishiCentre(0, msg, 1);
    }



    void RepositionBindLoginButton()
    {
        // When both buttons are visible they sit side by side: the login-page button at x -120 and
        // the bind button at x 120. A single visible button is centred. If neither is active,
        // nothing moves.
        if (BindButton.activeSelf && LoginPageButton.activeSelf)
        {
            LoginPageButton.transform.localPosition = new Vector3(-120f, 0, 0);
            BindButton.transform.localPosition = new Vector3(120f, 0, 0);
        }
        else if (BindButton.activeSelf )
        {
            BindButton.transform.localPosition = Vector3.zero;

        }
        else if (LoginPageButton.activeSelf)
        {
            LoginPageButton.transform.localPosition = Vector3.zero;

        }
    }
    void OnLoginPage()
    {
        EnLoginControler enloginCtrl = EnLoginUI.GetComponent<EnLoginControler>();
        // An absent company setting falls back to "ChineseIxleLia". Only "EnglishZalvevex"
        // switches to the manage-style login page.
        string compayName = PlatformSDKConfig.SharedInstance().GetStringConfig(PlatformSDKConfig.LanguageCompany,
                    "ChineseIxleLia");
        if (compayName == "EnglishZalvevex")
        {
             enloginCtrl.ShowManageLoginPage();
        }
        else
        {
             enloginCtrl.ShowLoginPage();
        }
    }
    
    public void ShowBindLoginPage()
    {
        BindButton.SetActive(true);
        LoginPageButton.SetActive(true);
        RepositionBindLoginButton();
    }

    public void ShowOnlyBindPage()
    {
        BindButton.SetActive(true);
        LoginPageButton.SetActive(false);
        RepositionBindLoginButton();
    }
}
