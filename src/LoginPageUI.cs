/*
 * Collects a user name and password and checks them in a fixed order. It then either passes them
 * to the platform SDK as JSON or hashes the password and sends an auth message. The platform type
 * comes from client config, or from GameDefine when none is set. Manager mode is turned on through
 * SetManagerFlag and given its own type through OnSelectUserType; it sends a manager auth instead.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
public class LoginPageUI : MonoBehaviour
{
	public UILabel UserNameInput;

	public UILabel PasswordInput;

	public UILabel UserNameLable;

	public UILabel PasswordLable;

	private EClientLoginType type;

	private int mPingTaiType;

	private int mPingTaiEncryption;

	private bool IsManager;

	private int mPingTaiType_manager;

	public GameObject m_managerLabel;

	public GameObject m_managerList;

	/// <summary>
	/// The name must start with a letter or digit, then may contain letters, digits, dot, @,
	/// underscore or hyphen. For example, "a.b@c" passes and ".ab" fails.
	/// </summary>
	private Regex userNameRegex = new Regex("^[a-zA-Z0-9]+[.a-zA-Z0-9@_-]*$");

	/// <summary>
	/// This pattern is not anchored. Any whitespace, carriage return or character in U+4E00–U+9FA5
	/// anywhere in the password makes it match, and a match means rejection.
	/// </summary>
	private Regex passwordRegex = new Regex("\\s+|\\r+|[\\u4E00-\\u9FA5]+");

	/// <summary>
	/// The name label uses this id plus the platform type. For example, type 3 reads text 403, and
	/// if that is empty the label keeps text 400.
	/// </summary>
	private readonly int mIndexPingTaiName = 400;

	private void Start()
	{
		this.initLoginUI();
	}

	private void OnEnable()
	{
		this.m_managerLabel.SetActive(false);
		this.m_managerList.SetActive(false);
	}

	public void SetManagerFlag(bool flag)
	{
		this.IsManager = flag;
		this.m_managerLabel.SetActive(this.IsManager);
		this.m_managerList.SetActive(this.IsManager);
	}

	public void OnSelectUserType(string type)
	{
		UnityEngine.Debug.Log("type=" + type);
		// Expects "prefix:number" and takes the part after the first colon, so "x:5" gives 5.
		// Input without a colon throws IndexOutOfRangeException, and a non-numeric part throws
		// FormatException.
		this.mPingTaiType_manager = Convert.ToInt32(type.Split(new char[]
		{
			':'
		})[1]);
	}

	private void initLoginUI()
	{
		this.UserNameInput.text = string.Empty;
		this.PasswordInput.text = string.Empty;
		// A UserType of 0 is treated as unset.
		if (Singleton<CClientConfig>.Instance.UserType == 0)
		{
			this.mPingTaiType = GameDefine.PingTaiType;
		}
		else
		{
			this.mPingTaiType = Singleton<CClientConfig>.Instance.UserType;
		}
		this.mPingTaiEncryption = GameDefine.PingTaiEncryption;
		this.UserNameLable.text = CDataMgr.GetText(this.mIndexPingTaiName);
		string text = CDataMgr.GetText(this.mIndexPingTaiName + this.mPingTaiType);
		if (!string.IsNullOrEmpty(text))
		{
			this.UserNameLable.text = text;
		}
		if (CDataMgr.GetText(EClientText.E_CT_42) != string.Empty)
		{
			this.PasswordLable.text = CDataMgr.GetText(EClientText.E_CT_42);
		}
	}

	private void OnLoginOK()
	{
		// Each check shows a message and stops at the first failure. The order is: connection,
		// empty name, empty password, whitespace-only password, stored credentials, name pattern,
		// password pattern.
		if (!Client.NetWork.IsConnected())
		{
			Client.DoTishiCentre(0, CDataMgr.GetText(-201), 0);
			return;
		}
		if (string.IsNullOrEmpty(this.UserNameInput.text))
		{
			Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_47), 0);
			return;
		}
		if (string.IsNullOrEmpty(this.PasswordInput.text))
		{
			Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_48), 0);
			return;
		}
		if (this.PasswordInput.text.Trim().Length == 0)
		{
			Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_48), 0);
			return;
		}
		string savedUser = PlayerPrefs.GetString("arther_user");
		string savedPassword = PlayerPrefs.GetString("arther_pwd");
		// If the name and password equal the values stored in PlayerPrefs, a message is shown and
		// login stops.
		if (!string.IsNullOrEmpty(savedUser) && savedUser.Equals(this.UserNameInput.text) && savedPassword.Equals(this.PasswordInput.text))
		{
			Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_45), 0);
			return;
		}
		if (!this.userNameRegex.IsMatch(this.UserNameInput.text))
		{
			Client.DoTishiCentre(0, CDataMgr.GetText(-100007), 0);
			return;
		}
		if (this.passwordRegex.IsMatch(this.PasswordInput.text))
		{
			Client.DoTishiCentre(0, CDataMgr.GetText(-100008), 0);
			return;
		}
		// Backslashes are escaped before quotes so the quote escapes are not doubled; a"b becomes
		// a\"b. The name needs no escaping because the name pattern already excludes quotes and
		// backslashes.
		if (!PlatformSDKConfig.lkAccountSystem)
		{
			Singleton<PlatformCall>.Instance.Call("U3dLogin", new object[]
			{
				"{" + string.Format("\"userName\":\"{0}\",\"userPass\":\"{1}\"", this.UserNameInput.text, this.PasswordInput.text.Replace("\\", "\\\\").Replace("\"", "\\\"")) + "}"
			});
			return;
		}
		string userName = this.UserNameInput.text;
		string password = this.PasswordInput.text;
		string passwordHash = string.Empty;
		// Manager auth always sends the MD5 of the lowercased name, a space and the password, so
		// "Bob" with "pw" hashes "bob pw". Ordinary auth picks MD5 for encryption 0 and SHA-256
		// for 1; any other value sends an empty hash.
		if (this.IsManager)
		{
			passwordHash = MD5.Encrypt(userName.ToLower() + " " + password);
			CClientSendMessage.SendManagerAuth(userName, passwordHash, this.mPingTaiType_manager, string.Empty);
		}
		else
		{
			if (this.mPingTaiEncryption == 0)
			{
				passwordHash = MD5.Encrypt(userName.ToLower() + " " + password);
			}
			else if (this.mPingTaiEncryption == 1)
			{
				passwordHash = this.sha256(password);
			}
			CClientSendMessage.SendAuth(userName, passwordHash, this.mPingTaiType, string.Empty);
		}
	}

	private string sha256(string rawString)
	{
		SHA256 sHA = new SHA256Managed();
		byte[] bytes = Encoding.UTF8.GetBytes(rawString);
		byte[] array = sHA.ComputeHash(bytes);
		// Gives 64 uppercase hex characters with no separators.
		return BitConverter.ToString(array).Replace("-", string.Empty);
	}
}
