/*
 * Runs the login page of the English login UI and holds the input checks that the bind page also
 * uses. OnLogin checks the name and password, logs a masked JSON copy and sends the real one to
 * the platform layer. SetUserNamePwd fills the fields from a colon-separated message, and
 * onLoginFinish destroys the whole login UI. The Show methods choose among the login, bind-page
 * and manage buttons and then re-place them.
 */
using UnityEngine;
using System.Text.RegularExpressions;


class EnLoginPageUI : MonoBehaviour
{
    public UILabel UserName;
    public UILabel Password;
    public GameObject EnLoginUI;
    public GameObject LoginButton;
    public GameObject BindPageButton;
    public GameObject ManageButton;
    private static Regex r = new Regex(@"^[a-zA-Z0-9]+[.a-zA-Z0-9@_-]*$");
    private static Regex passwordRegex = new Regex("\\s+|\\r+|[\u4E00-\u9FA5]+");

    public static bool inputCheck(string username, string password, string email )
    {
        // The email is tested only after the name and password checks pass. It just has to contain
        // '@', so "a.b.com" fails with text -100018.
        if (!inputCheck(username, password) )
        {
            return false;
        }
        if (email.Contains("@") == false)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(-100018), 0);
            return false;
        }
        return true;
    }
    public static bool inputCheck(string username, string password)
    {
        // Checks stop at the first failure and show its tip, so when offline the network message
        // appears even if the fields are empty. Because of Trim, a name made only of spaces counts
        // as empty.
        if (!Client.NetWork.IsConnected())
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(-201), 0);
            return false;
        }
        if (username.Trim().Length == 0)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_47), 0);
            return false;
        }
        if (password.Trim().Length == 0)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_48), 0);
            return false;
        }
       
        return true;
    }
    void Awake()
    {

    }

    void OnLogin()
    {
        if (inputCheck(UserName.text, Password.text))
        {
            string formatString = "\"userName\":\"{0}\",\"userPass\":\"{1}\"";
            string parameterString = string.Format(formatString, EnBindPageUI.JsonEscape(UserName.text), EnBindPageUI.JsonEscape(Password.text));
            string tojson = "{"+parameterString+"}";
            string logjson = "{" + string.Format(formatString, EnBindPageUI.JsonEscape(UserName.text), "******") + "}";
            Singleton<PlatformCall>.Instance.Call("U3dPrintDebugLog", logjson);
            Singleton<PlatformCall>.Instance.Call("U3dLogin", tojson);
        }
        
    }

    void SetUserNamePwd(string msg)
    {
        // Only a message with exactly one colon is used. "bob:pw" sets the name to bob and the
        // password to pw, while "bob" or "bob:p:w" leaves both fields unchanged.
        string[] userInfo = msg.Split(':');
        if (userInfo.Length == 2)
        {
            UserName.text = userInfo[0];
            Password.text = userInfo[1];
        }
    }

    void onLoginFinish(string msg)
    {
        Destroy(EnLoginUI);
    }
    void RepositionBindLoginButton()
    {
        // The bind-page and manage buttons share the left slot at x -120, and login takes x 120;
        // the Show methods never turn both of those on together. Login alone or bind-page alone is
        // centred, but manage alone is not moved.
        if (LoginButton.activeSelf && (BindPageButton.activeSelf || ManageButton.activeSelf))
        {
            BindPageButton.transform.localPosition = new Vector3(-120f, 0, 0);
            LoginButton.transform.localPosition = new Vector3(120f, 0, 0);
            ManageButton.transform.localPosition = new Vector3(-120f, 0, 0);
        }else if (LoginButton.activeSelf )
        {
            LoginButton.transform.localPosition = Vector3.zero;
        }else if (BindPageButton.activeSelf)
        {
            BindPageButton.transform.localPosition = Vector3.zero;

        }
    }
    void OnManage()
    {
        Debug.Log("OnManage");
        Singleton<PlatformCall>.Instance.Call("U3dShowUserInfo");
    }
    void OnBindPage()
    {
        EnLoginControler enloginCtrl = EnLoginUI.GetComponent<EnLoginControler>();
        enloginCtrl.ShowBindPage();
    }
    public void ShowBindLoginPage()
    {
        LoginButton.SetActive(true);
        BindPageButton.SetActive(true);
        ManageButton.SetActive(false);
        RepositionBindLoginButton();
    }

    public void ShowManageLoginPage()
    {
        LoginButton.SetActive(true);
        BindPageButton.SetActive(false);
        ManageButton.SetActive(true);
        RepositionBindLoginButton();
    }
    
    public void ShowOnlyLoginPage()
    {
        LoginButton.SetActive(true);
        BindPageButton.SetActive(false);
        ManageButton.SetActive(false);
        RepositionBindLoginButton();
    }
}
