/*
 * Drives one seat slot of a room screen, filling the name, level, VIP, prestige, win and portrait
 * widgets from a server seat record or from the local role. DisplayPlayerOperate runs first in
 * each display path and switches every widget and the close sprite together, so the setters that
 * follow can hide single pieces again. Status and RoleId are kept on the component, and a click
 * hands the seat to the RoomController stored by the last display call.
 */
using UnityEngine;

public class RoomSeatController : MonoBehaviour
{
	public int index;
	public UISprite UIClose;
	public UILabel UIName;
	public UILabel UILevel;
	public UILabel UINobility;
	public UILabel UIWin;
	public UILabel UIVip;
	public UILabel UIPing;
	public UILabel UIPingText;
	public UISprite UIImg;
	public UISprite UIVipImg;
	public UISprite UIReadyImg;
	public UISprite UIMasterImg;
	public UISprite UIKuangImg;
	public long RoleId = 0;
	public int Status;
	public string[] ImgNames;
	private RoomController m_cRoom = null;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// State 5 or a missing player shows an empty seat, with the close sprite visible only for
	/// state 5; any other seat is filled from the player record.
	/// </summary>
	public void Display(RoomController croom, net_protocol.PBRooomPlayer roomSeat)
	{
		m_cRoom = croom;
		
		if (roomSeat != null)
		{
			net_protocol.PlayerAttr player = roomSeat.player;
			if (roomSeat.state == 5 || roomSeat.player == null)
			{
				DisplayPlayerOperate(croom, false, roomSeat.state == 5);
			}
			else
			{
				DisplayPlayerOperate(croom, true, false);
				
				SetName(player.name);
				SetLevel(player.level);
				SetVipLevel(player.vip);
				SetNobility(player.prestige);
				SetWin(20);
				RoleId = player.role_id;
				
				UIMasterImg.gameObject.SetActive(false);
				UIReadyImg.gameObject.SetActive(false);
				
				// Set after DisplayPlayerOperate, so it replaces the 4 or 5 that SetClose wrote.
				Status = roomSeat.state;
				
				// Master takes priority, so a master seat with state 1 shows only the master
				// marker.
				if (roomSeat.isMaster == 1)
				{
					UIMasterImg.gameObject.SetActive(true);
				}
				else if (roomSeat.state == 1)
				{
					UIReadyImg.gameObject.SetActive(true);
				}
				//显示角色图片
				SetImg(player.occupation);
			}
		}
	}
	
	/// <summary>
	/// Fills the seat from the local client role and always marks it as master; when UIClose is
	/// set, Status ends as 4 from SetClose(false).
	/// </summary>
	public void DisplayCreater(RoomController croom)
	{
		m_cRoom = croom;
		
		DisplayPlayerOperate(croom, true, false);
		
		//显示基本信息
		SetName(Client.ClientRole.name);
		SetLevel(Client.ClientRole.level);
		RoleId = Client.ClientRole.role_id;
		SetVipLevel(Client.VipMgr.Vip.Level);
		
		SetNobility(Client.ClientRole.prestige);
		SetWin(20);
		UIReadyImg.gameObject.SetActive(false);
		UIMasterImg.gameObject.SetActive(true);
		//显示角色图片
		SetImg(Client.ClientRole.occupation);
	}
	
	public bool Visible
	{
		get
		{
			return gameObject.active;
		}
		set
		{
			gameObject.SetActive(value);
		}
	}
	
	public void DisplayPlayerOperate(RoomController croom, bool operate, bool bClose)
	{
		m_cRoom = croom;
		
		Visible = true;
		
		UIName.gameObject.SetActive(operate);
		UILevel.gameObject.SetActive(operate);
		UIPing.gameObject.SetActive(operate);
		UINobility.gameObject.SetActive(operate);
		UIWin.gameObject.SetActive(operate);
		UIImg.gameObject.SetActive(operate);
		UIVip.gameObject.SetActive(operate);
		UIVipImg.gameObject.SetActive(operate);
		UIReadyImg.gameObject.SetActive(operate);
		UIMasterImg.gameObject.SetActive(operate);
		UIKuangImg.gameObject.SetActive(operate);
		
		SetClose(bClose);
	}
	
	public void SetName(string name)
	{
		if (UIName != null)
		{
			UIName.text = name;
		}
	}
	
	public void SetLevel(int level)
	{
		if (UILevel != null)
		{
			UILevel.text = "Lv"+level.ToString();
		}
	}
	
	/// <summary>
	/// A positive level only sets the text, relying on DisplayPlayerOperate(true) having activated
	/// the VIP widgets beforehand; zero or less hides both of them.
	/// </summary>
	public void SetVipLevel(int level)
	{
		if (UIVip != null)
		{
			if (level > 0)
			{
				UIVip.text = "V";
			}
			else
			{
				UIVip.gameObject.SetActive(false);
				UIVipImg.gameObject.SetActive(false);
			}
		}
	}
	
	public void SetNobility(int nobility)
	{
		if (UINobility != null)
		{
			UINobility.text = CDataMgr.GetText(EClientText.E_CT_6002)+ " : " + WDB_KnightField.GetKnight(nobility);
		}
	}
	
	public void SetWin(int win)
	{
		if (UIWin != null)
		{
			UIWin.text = CDataMgr.GetText(EClientText.E_CT_4028) + " : " + win.ToString();
		}
	}
	
	/// <summary>
	/// An index outside ImgNames leaves the previous sprite in place.
	/// </summary>
	public void SetImg(int profession)
	{
		if (ImgNames != null && ImgNames.Length > profession && profession >= 0 && UIImg != null)
		{
			UIImg.spriteName = ImgNames[profession];
		}
	}
	
	/// <summary>
	/// Acts only when a UIClose sprite is set: showing it sets Status 5 and clears RoleId, while
	/// hiding it sets Status 4.
	/// </summary>
	public void SetClose(bool operate)
	{
		if (UIClose != null)
		{
			UIClose.gameObject.SetActive(operate);
			
			Status = 5;
			
			if (!operate)
			{
				Status = 4;
			}
			else
			{
				RoleId = 0;
			}
		}
	}
	
	/// <summary>
	/// Any seat without the master marker, empty ones included, is passed to the room on click.
	/// </summary>
	private void OnClick()
	{
		if (UIMasterImg != null && !UIMasterImg.gameObject.active)
		{
			m_cRoom.OnRoomSeatClose(this);
		}
	}
}
