/*
 * Runs the role-creation screen: the player picks one of four professions, types a name or
 * requests a random one, and sends a create request. The profession radio buttons report back
 * through OnChooseProfession, which swaps the flag texture, labels and voice clip and records the
 * chosen index in oldProfession. OnCreateRole later sends that index with the name. Server replies
 * arrive through the RoleListUpdate and GetRandomName events, which are subscribed in OnEnable and
 * removed in OnDisable.
 */
using System;
using UnityEngine;
public class CreateRoleUIController : MonoBehaviour
{
	public Color[] professionColor;

	public string[] professionFlag;

	public string[] professionName;

	public string[] avatar_resource;

	public UIRadioScaleButton[] chooseProfession;

	public UITexture flag;

	private Material mflagM;

	public UISprite input;

	public UILabel input_data;

	public UISprite avatar;

	public UILabel profession_name_label;

	public UILabel profession_desc_lable;

	public GameObject back;

	private int oldProfession;

	public AudioClip[] professionClip;

	public AudioSource speak;

	public GameObject RandomName;

	/// <summary>
	/// Bundle paths for the voice clips. The Play methods do not use them in array order: Fighter
	/// uses 0, Assassin 1, Enchater 2 and GShou 3.
	/// </summary>
	private string[] musicFile = new string[]
	{
		"Assets/Resources/Music/play/DescriptionApprentice.MP3",
		"Assets/Resources/Music/play/DescriptionHuntress.MP3",
		"Assets/Resources/Music/play/DescriptionSquire.MP3",
		"Assets/Resources/Music/play/Ranger.MP3"
	};

	private void Awake()
	{
		this.flag.depth = 1;
		this.flag.pivot = UIWidget.Pivot.Top;
		// The default name placed here is the same text OnCreateRole compares against, so leaving
		// it unchanged is rejected. A null text becomes an empty string.
		string defaultName = CDataMgr.GetText(8359);
		this.input_data.text = ((defaultName != null) ? defaultName : string.Empty);
	}

	private void Start()
	{
		Button.SetDelegateToButton(this.RandomName, new Button.OnClick(this.SendGetRandomName));
	}

	private void SendGetRandomName()
	{
		CClientSendMessage.SendGetRandomName();
		// The button stays hidden until OnRandomName turns it back on, which stops repeat requests
		// while a reply is pending.
		this.RandomName.active = false;
	}

	private void OnEnable()
	{
		// The loop count is fixed, so chooseProfession needs at least four entries. Each button
		// stores its index and sends it to this object as an "OnChooseProfession" message, so the
		// handler receives a boxed int.
		for (int i = 0; i < 4; i++)
		{
			this.chooseProfession[i].user_data = i;
			this.chooseProfession[i].user_data_recvs = new GameObject[]
			{
				base.gameObject
			};
			this.chooseProfession[i].user_data_send_name = "OnChooseProfession";
		}
		// Selects the first profession each time the screen is enabled, which sets the flag,
		// labels and clip before any click.
		this.chooseProfession[0].SendMessage("OnChooseButton");
		Singleton<Client>.Instance.RoleListUpdate += new Client.OnRoleListUpdate(this.OnRoleListUpdate);
		Singleton<Client>.Instance.GetRandomName += new Client.OnGetRandomName(this.OnRandomName);
		this.InitAudioClip(this.musicFile[0]);
	}

	private void InitAudioClip(string str)
	{
		// The path is also passed as the user data, but InitCallback ignores that argument.
		Singleton<Client>.Instance.BundleManager.DownLoadMp3(str, new BundleManager.LoaderCallback(this.InitCallback), str, null);
	}

	private void InitCallback(UnityEngine.Object obj, object userData)
	{
		AudioClip audioClip = obj as AudioClip;
		// If the loaded object is not an AudioClip, the current clip is kept and nothing plays.
		if (audioClip != null)
		{
			this.speak.clip = audioClip;
			this.speak.Play();
		}
	}

	private void PlayFighterMusic()
	{
		this.InitAudioClip(this.musicFile[0]);
	}

	private void PlayEnchaterMusic()
	{
		this.InitAudioClip(this.musicFile[2]);
	}

	private void PlayAssassinMusic()
	{
		this.InitAudioClip(this.musicFile[1]);
	}

	private void OnPlayGShouMusic()
	{
		this.InitAudioClip(this.musicFile[3]);
	}

	private void OnDisable()
	{
		Singleton<Client>.Instance.RoleListUpdate -= new Client.OnRoleListUpdate(this.OnRoleListUpdate);
		Singleton<Client>.Instance.GetRandomName -= new Client.OnGetRandomName(this.OnRandomName);
		if (this.speak != null)
		{
			this.speak.Stop();
			this.speak.clip = null;
		}
	}

	private void OnChooseProfession(object data)
	{
		// The unboxing needs an int. The same index is used in professionName, professionColor and
		// professionClip, so each of those arrays must cover it.
		this.oldProfession = (int)data;
		this.flag.depth = 1;
		this.flag.material = new Material(Resources.Load("Material/BattleMap") as Material);
		// For example, profession 2 loads "role/roleCreate/create2.jpg".
		this.flag.material.mainTexture = Singleton<Client>.Instance.BundleManager.SyncLoadTex(string.Format("role/roleCreate/create{0}.jpg", this.oldProfession), false);
		this.input.spriteName = this.professionName[this.oldProfession];
		this.input.MakePixelPerfect();
		// Text ids are offset by the profession. Profession 2 reads its name from 1008 and its
		// description from 1052.
		this.profession_name_label.text = CDataMgr.GetText(this.oldProfession + 1006);
		this.profession_name_label.color = this.professionColor[this.oldProfession];
		this.profession_desc_lable.text = CDataMgr.GetText(this.oldProfession + 1050);
		this.speak.clip = this.professionClip[this.oldProfession];
		string @string = PlayerPrefs.GetString("Music_Effect");
		// Nothing in this class unmutes the source, so the mute stays set once it has been
		// applied.
		if (!string.IsNullOrEmpty(@string) && @string.Equals("Off"))
		{
			this.speak.mute = true;
		}
		this.speak.Play();
	}

	private void OnCreateRole()
	{
		ServerlistAnalyse serverlistResult = Singleton<Client>.Instance.ServerlistResult;
		if (serverlistResult.DMAdvertOn)
		{
			Singleton<AdvertCall>.Instance.Call("U3dCloseAdvert", null);
		}
		string roleName = this.input_data.text;
		// An empty name or the untouched default shows a message and returns without sending
		// anything.
		if (string.IsNullOrEmpty(roleName) || CDataMgr.GetText(8359).CompareTo(roleName) == 0)
		{
			Client.DoTishiCentre(0, CDataMgr.GetText(7007), 2);
			return;
		}
		CClientSendMessage.SendCreateRole(this.oldProfession, roleName);
	}

	private void OnRoleListUpdate(bool init)
	{
		// In direct mode, the last entry in RoleList is treated as the new role. If it is level 1,
		// that level is reported to the platform, and then the role is entered.
		if (GameDefine.bIsDirectCreateAndPlay)
		{
			if (Client.RoleList != null && Client.RoleList.Count > 0 && Client.RoleList[Client.RoleList.Count - 1].level == 1)
			{
				Singleton<PlatformCall>.Instance.Call("U3dUserLevel", new object[]
				{
					"1"
				});
			}
			if (Client.RoleList != null && Client.RoleList.Count > 0)
			{
				CClientSendMessage.SendEnter(Client.RoleList[Client.RoleList.Count - 1].role_id);
			}
		}
		else
		{
			// Otherwise the back button is clicked through a message. DontRequireReceiver avoids
			// an error when the object has no handler.
			this.back.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnRandomName(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			// If the name comes back empty, the fallback is the profession name followed by a
			// number from 0 to 999, for example the name text plus "42".
			this.input_data.text = string.Format("{0}{1:d}", CDataMgr.GetText(this.oldProfession + 1006), new System.Random().Next(0, 1000));
		}
		else
		{
			this.input_data.text = name;
		}
		this.RandomName.active = true;
	}
}
