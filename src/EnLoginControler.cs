/*
 * Switches the English login UI between its login page and its bind page, keeping one of the two
 * active. Each Show method activates one page, deactivates the other and then tells that page's
 * component which buttons to show, so that component must sit on the page object. Awake picks the
 * first page from the company config and from the bind state it queries from the platform.
 */
using UnityEngine;

public class EnLoginControler : MonoBehaviour
{
    public GameObject LoginPage;
    public GameObject BindPage;
    /// <summary>
    /// Set in Awake from the platform's GetIsBinded answer.
    /// </summary>
    public bool IsBinded { get; set; }
    /// <summary>
    /// The page chosen at start depends on the company config first and the SDK bind state second.
    /// "EnglishZalvevex" always opens on the bind page, whatever the bind state.
    /// </summary>
    void Awake()
    {
        IsBinded = Singleton<PlatformCall>.Instance.CallToReturnVal("GetIsBinded");
        string compayName = PlatformSDKConfig.SharedInstance().GetStringConfig(PlatformSDKConfig.LanguageCompany,
            "ChineseIxleLia");
        if (compayName == "EnglishZalvevex")
        {
            ShowBindPage();
        }
        else
        {
            if (IsBinded)
            {
                // A bound account gets the login page without the bind-page button.
                ShowOnlyLoginPage(); 
            }
            else
            {
                ShowLoginPage();
            }
        }
        
    }

    void OnCloseLogin()
    {
        Destroy(gameObject);
    }
    public void ShowLoginPage()
    {
        BindPage.SetActive(false);
        LoginPage.SetActive(true);

        EnLoginPageUI loginUI = LoginPage.GetComponent<EnLoginPageUI>();
        loginUI.ShowBindLoginPage();
    }

    public void ShowBindPage()
    {
        BindPage.SetActive(true);
        LoginPage.SetActive(false);
        EnBindPageUI bindPage = BindPage.GetComponent<EnBindPageUI>();
        bindPage.ShowBindLoginPage();
    }

    public void ShowOnlyLoginPage()
    {
        BindPage.SetActive(false);
        LoginPage.SetActive(true);

        EnLoginPageUI loginUI = LoginPage.GetComponent<EnLoginPageUI>();
        loginUI.ShowOnlyLoginPage();
    }

    public void ShowOnlyBindPage()
    {
        BindPage.SetActive(true);
        LoginPage.SetActive(false);
        EnBindPageUI bindPage = BindPage.GetComponent<EnBindPageUI>();
        bindPage.ShowOnlyBindPage();
    }

    public void ShowManageLoginPage()
    {
        BindPage.SetActive(false);
        LoginPage.SetActive(true);
        EnLoginPageUI loginUI = LoginPage.GetComponent<EnLoginPageUI>();
        loginUI.ShowManageLoginPage();
    }
}
