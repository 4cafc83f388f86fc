/*
 * Shows the skill slots of the pet being viewed on a circle, fills each slot from the pet's active
 * skill list, and handles locking, switching between the two skill groups and lucky-stone
 * feedback. OnEnable calls RefreshUI first, because RefreshUI sets hole from the pet's quality and
 * the circular layout then depends on it. RefreshUI clears the cells and counters through
 * ClearArray, then counts embedded and locked skills against a limit read from a table. It also
 * records in the static curRefreshLabelID the first empty list entry, which the lucky-stone
 * handlers read. OnChange, Extend and ResetBtn chain a collapse-and-expand animation, and
 * isChanging holds off colour changes while it runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillUI : MonoBehaviour {

	/// <summary>
	/// Tint for skill group 0; Color_2 is the tint for group 1. RefreshUI sets the backgrounds and
	/// circles to one of them, and OnChange tweens them to the other.
	/// </summary>
	public static readonly Color Color_1=new Color(42/255f,139/255f,236/255f);
	public static readonly Color Color_2=new Color(166/255f,0,0);
	
	public UILabel m_LockLbl;
	
	public GameObject m_AvatarParent;
	public GameObject m_AvatarPrefab;
	private PetAvatar avatar;
	
	public UITexture m_texture;
	
	public GameObject PetUI;
	
	public GameObject helpTips;
	public UILabel helpTipsLbl;
	public UILabel helpTitleLbl;
	
	public PetCursor m_uicursor;
	
	public PetSkillCell[] m_petSkillArray;
	public UISlicedSprite[] m_petSkillCircle;
	public GameObject[] m_petSkillBackground;
	
	public UILabel lockBtnLbl;
	
	public GameObject PassUI;
	
	private List<net_protocol.PBPetSkill> m_petSkillList;
	
	public GameObject PrefabLblUpdate;
	
	/// <summary>
	/// Number of visible slots, read from the SkillHole table by pet quality; every per-cell loop
	/// runs 0..hole-1, so the three cell arrays need at least hole entries.
	/// </summary>
	private int hole;
	
	/// <summary>
	/// haveLocked, haveEmbed and lockable are zeroed by ClearArray and recounted on every
	/// RefreshUI.
	/// </summary>
	private int haveLocked;
	private int haveEmbed;
	private int lockable;
	
	/// <summary>
	/// Index into m_petSkillList, not a slot number, of the first entry with no skill item; it is
	/// only overwritten when such an entry exists, otherwise it keeps its last value.
	/// </summary>
	private static int curRefreshLabelID;

	public GameObject ChangeBtn;
	
	public GameObject SkillActive;
	
	private int skillGroupNum;
	
	public UISlicedSprite Background_1; 
	public UISlicedSprite Background_2;
	/// <summary>
	/// True from OnChange until ResetBtn; while set, RefreshUI leaves the colours to the running
	/// TweenColor animations.
	/// </summary>
	private bool isChanging =false;
	
	public UILabel GroupNum;

	void OnEnable()
	{
		RefreshUI();
		
		ChangeBtn.collider.enabled=true;
		// Degrees between slots; with hole 4 this is 90, so cells land at (0,190), (190,0),
		// (0,-190), (-190,0), starting at the top and going clockwise. With hole 0 the loop body
		// never runs.
		float angle=360f/hole;
		for (int i = 0; i < hole; i++) {
			// Removes any TweenPosition left by OnChange/Extend so it cannot move the cell after
			// its position is reset below.
			TweenPosition tween=m_petSkillArray[i].gameObject.GetComponent<TweenPosition>();
			if(tween!=null)
			{
				DestroyImmediate(tween);
			}
			
			Vector3 pos =new Vector3();
			// 0.017453292 converts degrees to radians (pi/180).
			pos.x=190*Mathf.Sin(0.017453292f*angle*i);
			pos.y=190*Mathf.Cos(0.017453292f*angle*i);
			pos.z=0;
			m_petSkillArray[i].transform.localPosition=pos;
			m_petSkillCircle[i].transform.localPosition=pos;
			m_petSkillBackground[i].transform.localPosition=pos;
			m_petSkillArray[i].gameObject.SetActive(true);
			m_petSkillCircle[i].gameObject.SetActive(true);
			m_petSkillBackground[i].gameObject.SetActive(true);
			
			// The true argument includes inactive children, so labels turned off by OnChange come
			// back even if ResetBtn never ran.
			UILabel[] labelArray=m_petSkillArray[i].GetComponentsInChildren<UILabel>(true);
			for (int j = 0; j < labelArray.Length; j++) {
				labelArray[j].enabled=true;
			}
		}
		// Cells beyond the pet's hole count are hidden.
		for (int i = hole; i < m_petSkillArray.Length; i++) {
			m_petSkillArray[i].gameObject.SetActive(false);
			m_petSkillCircle[i].gameObject.SetActive(false);
			m_petSkillBackground[i].gameObject.SetActive(false);
		}

	 	// Each handler added here is removed in OnDisable, so events reach this panel only while
	 	// it is enabled and are not subscribed twice.
	 	Singleton<Client>.Instance.PetSkillRefresh+=SkillRefresh;
		Singleton<Client>.Instance.PetSkillLock+=RefreshUI;
		Singleton<Client>.Instance.RefreshLockBtn+=RefreshLockBtn;
		Singleton<Client>.Instance.RefreshPetSkillPassUI+=RefreshUI;
		Singleton<Client>.Instance.UseLuckyStone+=HandleUseLuckyStone;
	}

	void OnDisable()
	{
		Singleton<Client>.Instance.PetSkillRefresh-=SkillRefresh;
		Singleton<Client>.Instance.PetSkillLock-=RefreshUI;
		Singleton<Client>.Instance.RefreshLockBtn-=RefreshLockBtn;
		Singleton<Client>.Instance.RefreshPetSkillPassUI-=RefreshUI;
		Singleton<Client>.Instance.UseLuckyStone-=HandleUseLuckyStone;
		
		// Destroying the avatar makes InitPet build a new one on the next enable.
		if(avatar != null)
		{
			GameObject.Destroy(avatar.gameObject);
			avatar = null;
		}
	}


	void Update()
	{
		// Hides the drag cursor on a left-button release, but only while a pet skill is being
		// carried.
		if (Input.GetMouseButtonUp(0)&&Client.PetMgr.CurPetSkill!=null) {
			ResetMouse();
		}
	}
	
	public void ResetMouse()
	{
			m_uicursor.gameObject.SetActive(false);
	}

	/// <summary>
	/// Rebuilds every cell from the pet with ViewItemID; if no pet is found or it has no active
	/// skill list, the cells keep whatever state they had.
	/// </summary>
	private void RefreshUI()
	{
		lockBtnLbl.text=CDataMgr.GetText(10680);
		Pet curPet=Client.PetMgr.FindPet(Client.PetMgr.ViewItemID);
		if ( curPet != null)
		{
			InitPet(curPet);
			
			WDBSheetLine line =CDataMgr.Pet_pet.GetData(curPet.PetDbID);
			int quality=line.GetData<int>(WDB_Pet_pet.petQua);
			WDBSheetLine lanesLine=CDataMgr.SkillHole.GetData(quality);
			
			hole=lanesLine.GetData<int>(WDB_SkillHole.hole);

			// Must run before the loops below, which count into the counters it zeroes.
			ClearArray();
			
			net_protocol.PBPetSkillList skillPet=curPet.GetActivePetSkillList();
			if(skillPet!=null)
			{
				m_petSkillList =skillPet.petSkill;
				skillGroupNum=curPet.GetActivePetSkillListNum();
				if(!isChanging)
				{
					int length=m_petSkillCircle.Length;
					if(skillGroupNum==0)
					{
						Background_1.color=Color_1;
						Background_2.color=Color_1;
						for (int i = 0; i < length; i++) {
							m_petSkillCircle[i].color=Color_1;
						}
					}
					if(skillGroupNum==1)
					{
						Background_1.color=Color_2;
						Background_2.color=Color_2;
						for (int i = 0; i < length; i++) {
							m_petSkillCircle[i].color=Color_2;
						}
					}
				}
				if(skillGroupNum==0) 
				GroupNum.text=CDataMgr.GetText(EClientText.E_CT_10673);
				if(skillGroupNum==1)
				GroupNum.text=CDataMgr.GetText(EClientText.E_CT_10674);
				
				// Indexes m_petSkillList by position for the first hole entries, so the list needs
				// at least hole items; only filled entries get a clickable collider here.
				for(int j=0;j<hole;j++)
				{	
						m_petSkillArray[j].isLock.enabled=false;
					if(m_petSkillList[j].skillItemId!=0)
					{
						m_petSkillArray[j].gameObject.collider.enabled=true;
					}
				}
				
				
				int num=m_petSkillList.Count;
				bool IsFind=false;
				for(int i=0;i<num;i++)
				{
					// Each entry is mapped to its cell through its own slot field, not its list
					// index.
					UITexture petTex=m_petSkillArray[m_petSkillList[i].slot].petSkillTex;
					WDBSheetLine itemLine = CDataMgr.Item.GetData(m_petSkillList[i].skillItemId);
					if ( itemLine != null)
					{
						int itemQuality =itemLine.GetData<int>(CItemTableField.Quality);
						string qualString = CItemProto.QuanlityColorString[itemQuality];
						m_petSkillArray[m_petSkillList[i].slot].SkillName.text =string.Format("[{0}]{1}[-]",qualString, itemLine.GetData<string>(CItemTableField.ItemName)); 
					
						string icon = itemLine.GetData<string>(CItemTableField.Icon);
						petTex.material = Singleton<TextureMgr>.Instance.GetMaterial(icon, petTex);
						petTex.depth = 12;
						if(m_petSkillList[i].enabled){
							petTex.color = new Color(1,1,1);
						}else{
							// Disabled skills keep their icon but are dimmed to 40% grey.
							petTex.color = new Color(0.4f,0.4f,0.4f);
						}
					haveEmbed++;
					}
					if(m_petSkillList[i].isLocked){
						m_petSkillArray[m_petSkillList[i].slot].lockSprite.enabled=true;
					haveLocked++;
					}
					// Only the first empty entry becomes clickable; if it is not entry 0 it shows
					// the opening chance, for example table value 2500 plus luckyValue 500 gives
					// 3000/100 = "30%". Later empty entries get the lock icon and keep the
					// collider ClearArray disabled.
					if(m_petSkillList[i].skillItemId!=0)
					{
						m_petSkillArray[m_petSkillList[i].slot].OpenLbl.text=string.Empty;
					}
					else 
					{
						if(!IsFind)
						{
							if(i!=0)
							{
								WDBSheetLine percentLine=CDataMgr.SkillPercent.GetData(m_petSkillList[i].slot+1);
								string per=((percentLine.GetData<int>(WDB_SkillPercent.skillPercent)+skillPet.luckyValue)/100f)+"%";
								m_petSkillArray[m_petSkillList[i].slot].OpenLbl.text=string.Format(CDataMgr.GetText(EClientText.E_CT_10684),per);
							}
							else
							{
								m_petSkillArray[m_petSkillList[i].slot].OpenLbl.text=string.Empty;
							}
							m_petSkillArray[m_petSkillList[i].slot].gameObject.collider.enabled=true;
							curRefreshLabelID=i;
							IsFind=true;
						}
						else
						{
							m_petSkillArray[m_petSkillList[i].slot].OpenLbl.text=string.Empty;
							
							m_petSkillArray[m_petSkillList[i].slot].isLock.enabled=true;
						}
					}
				}

				// The lock table row is 0 when two or fewer skills are embedded and haveEmbed
				// otherwise; for example 2 embedded reads row 0 and 3 reads row 3.
				int num_2=0;
				if(haveEmbed>2)
				{
					num_2=haveEmbed;
				}
				
				WDBSheetLine LineSkillLock = CDataMgr.SkillLock.GetData(num_2);
				// With no matching row, lockable stays at the 0 set by ClearArray.
				if(LineSkillLock!=null)
				{
					lockable = LineSkillLock.GetData<int>(WDB_SkillLock.lockNum);
				}
				
				// The count is red only when it exactly equals the limit and green otherwise.
				if(haveLocked==lockable)
				{
					m_LockLbl.text=string.Format(CDataMgr.GetText(10647),"[ff0000]"+haveLocked+"[-]",(lockable));
				}
				else
				{
					m_LockLbl.text=string.Format(CDataMgr.GetText(10647),"[6fff20]"+haveLocked+"[-]",(lockable));
				}
			}
		}
	}
	
	/// <summary>
	/// Creates the avatar under m_AvatarParent only once and replays the model's animation on every
	/// call; if no model is found for the pet, nothing is shown or changed.
	/// </summary>
	private void InitPet(Pet pet)
	{	
		WDBSheetLine npcLine =CDataMgr.Pet_pet.GetData(pet.PetDbID);
		int petPicId = npcLine.GetData<int>(WDB_Pet_pet.modelID);
		ModelPlayer info = Client.PetMgr.GetPetModel(petPicId);
		if ( info != null)
		{
			string clip = Client.PetMgr.GetActorClipByID(petPicId);
			if(avatar == null)
			{
				m_AvatarParent.SetActive(true);
				GameObject go = NGUITools.AddChild(m_AvatarParent, m_AvatarPrefab);
				avatar = go.GetComponent<PetAvatar>();
				avatar.m_avatarTexture = m_texture;
			}
			avatar.PlayAnimation(petPicId, clip, info.Before, info.After, 1f);
		}
	}

	private void OnViewPet()
	{
		this.gameObject.SetActive(false);
		this.PetUI.SetActive(true);
	}

	private void OnTipsLbl()
	{
		helpTipsLbl.text=CDataMgr.GetText(10676)+"\n"+CDataMgr.GetText(10677)+"\n"+CDataMgr.GetText(10678)+"\n"+CDataMgr.GetText(10679);
		helpTitleLbl.text=CDataMgr.GetText(EClientText.E_CT_7297);
	}

	private void OnClickTips()
	{
		helpTips.gameObject.SetActive(false);
	}
	
	private void OnRearrange()
	{
		// Sends a bag rearrange request for the bag chosen by PetBagUIController.UIBagEnum.
		CClientSendMessage.SendInventoryRearrange(PetBagUIController.UIBagEnum);
	}
	
	private void OnPass()
	{
		PassUI.SetActive(true);
	}
	
	private void OnClosePass()
	{
		PassUI.SetActive(false);
	}
	
	/// <summary>
	/// Resets only the first hole cells; SelectPetskillCell is set to -1, so OnLock needs a fresh
	/// selection after each refresh. DontRequireReceiver keeps SendMessage quiet when nothing
	/// handles OnReset.
	/// </summary>
	private void ClearArray()
	{
		for (int i = 0; i < hole; i++) {
			m_petSkillArray[i].gameObject.collider.enabled=false;
			m_petSkillArray[i].lockSprite.enabled=false;
			m_petSkillArray[i].isLock.enabled=false;
			m_petSkillArray[i].petSkillTex.material=null;
			m_petSkillArray[i].SkillName.text=string.Empty;
			
			m_petSkillArray[i].gameObject.GetComponent<UIRadioButton>().SendMessage("OnReset",SendMessageOptions.DontRequireReceiver);	
		}
		haveLocked=0;
		haveEmbed=0;
		lockable=0;
		
		Client.PetMgr.SelectPetskillCell=-1;
	}

	private void OnLock()
	{
		if(Client.PetMgr.SelectPetskillCell!=-1)
		{
			// The selection indexes the view pet's active list, and the request sent depends on
			// that entry's current lock state.
			if(!Client.PetMgr.GetViewPetItem().GetActivePetSkillList().petSkill[Client.PetMgr.SelectPetskillCell].isLocked)
			{
				CClientSendMessage.SendPetSkillLock();
			}
			else
			{
				CClientSendMessage.SendPetSkillUnLock();
			}
		}
		else
		{
			// With no cell selected, only a centred message is shown.
			Client.DoTishiCentre(0,CDataMgr.GetText(10651),1);
		}
	}
	
	private void RefreshLockBtn(bool isLock)
	{
		if(isLock)
		{
			lockBtnLbl.text=CDataMgr.GetText(219);
		}
		else
		{
			lockBtnLbl.text=CDataMgr.GetText(10680);
		}
	}
	
	/// <summary>
	/// slot is a list index; PlayEffect maps it to a cell through the entry's slot field.
	/// </summary>
	private void SkillRefresh(int slot)
	{
			StartCoroutine(PlayEffect(slot));
	}
	
	/// <summary>
	/// Places the effect prefab beside the cell, under the same parent and at the same local
	/// position, then refreshes the cells at once and removes the effect two seconds later.
	/// </summary>
	private IEnumerator  PlayEffect (int slot)
	{
		GameObject gPrefab =(GameObject)Resources.Load("Prefab/UI/GemMergeUIAnim", typeof(GameObject));
		Transform initTrans = gPrefab.transform;
		GameObject gObject = (GameObject)Instantiate(gPrefab, initTrans.position, initTrans.rotation);
		gObject.transform.parent=m_petSkillArray[m_petSkillList[slot].slot].transform.parent;
		gObject.transform.localScale=new Vector3(1,1,1);
		gObject.transform.localPosition=m_petSkillArray[m_petSkillList[slot].slot].transform.localPosition;
	
		RefreshUI();
		yield return new WaitForSeconds(2);
		Destroy(gObject);
	}
	

	
	/// <summary>
	/// Rebuilds the chance label of entry curRefreshLabelID with the view pet's current lucky
	/// value, then shows the gain. num is in hundredths of a percent, so 500 is shown as "+5%".
	/// </summary>
	private void HandleUseLuckyStone(int num)
	{
		WDBSheetLine line=CDataMgr.SkillPercent.GetData(m_petSkillList[curRefreshLabelID].slot+1);
		Pet curpet=Client.PetMgr.GetViewPetItem();
		string per=((line.GetData<int>(WDB_SkillPercent.skillPercent)+curpet.GetActivePetSkillList().luckyValue)/100f)+"%";
		m_petSkillArray[m_petSkillList[curRefreshLabelID].slot].OpenLbl.text=string.Format(CDataMgr.GetText(EClientText.E_CT_10684),per);
		CreateLbL(num);
	}
	
	/// <summary>
	/// Spawns the floating label at OpenLbl's local position under the same parent, scaled by 20;
	/// Crystallbl is given that point and a point 30 units higher.
	/// </summary>
	private void CreateLbL(int num)
	{
		Vector3 pos=m_petSkillArray[m_petSkillList[curRefreshLabelID].slot].OpenLbl.transform.localPosition;
		GameObject lblObject=((Instantiate(PrefabLblUpdate,pos,Quaternion.identity)))as GameObject;
		Transform parent= lblObject.transform;
		parent.parent=m_petSkillArray[m_petSkillList[curRefreshLabelID].slot].OpenLbl.transform.parent;
		parent.localPosition=pos;
		parent.localScale=20*Vector3.one;
		Crystallbl crystallbl=lblObject.GetComponent<Crystallbl>();	
		Vector3 pos1=new Vector3(pos.x,pos.y,pos.z);
		Vector3 pos2=new Vector3(pos1.x,pos1.y+30,pos1.z);
		crystallbl.Init(pos1,pos2);
		UILabel lbl=lblObject.GetComponent<UILabel>();
		lbl.text="+"+num/100f+"%";
	}

	/// <summary>
	/// Sequence: save the cell positions, tween every cell to the centre over one second, tween the
	/// colours to the other group, send the switch request, flip each skill list's isActivited
	/// locally, then start Extend. 1-skillGroupNum sends 1 for group 0 and 0 for group 1.
	/// </summary>
	private void OnChange()
	{
		isChanging=true;
		ChangeBtn.collider.enabled=false;
		// Positions are saved before tweening so Extend can send each cell back to where it
		// started.
		Vector3[] postionArray=new Vector3[hole];
		for (int i = 0; i < hole; i++) {
			Vector3 pos=m_petSkillArray[i].transform.localPosition;
			postionArray[i]=pos;
			
			TweenPosition tween=TweenPosition.Begin(m_petSkillArray[i].gameObject,1,new Vector3(0f,0f,0f));
			tween.method=UITweener.Method.Acceler;
			tween.from=pos;
			
			if(skillGroupNum==0)
				TweenColor.Begin(m_petSkillCircle[i].gameObject,1,Color_2);
			if(skillGroupNum==1)
				TweenColor.Begin(m_petSkillCircle[i].gameObject,1,Color_1);
			m_petSkillArray[i].SkillName.enabled=false;
			m_petSkillArray[i].OpenLbl.enabled=false;
		}
		
		Pet curPet=Client.PetMgr.GetViewPetItem();
		CClientSendMessage.SendPetSkillSpecialize(curPet.PetID,1-skillGroupNum);
		
		for (int i = 0; i < curPet.PetSkillList.Count; i++) {
			curPet.PetSkillList[i].isActivited=!curPet.PetSkillList[i].isActivited;
		}
		
		StartCoroutine(Extend(m_petSkillArray,postionArray));	
		
		if(skillGroupNum==0)
		{
			TweenColor.Begin(Background_1.gameObject,1,Color_2);
			TweenColor.Begin(Background_2.gameObject,1,Color_2);
		}
		if(skillGroupNum==1)
		{
			TweenColor.Begin(Background_1.gameObject,1,Color_1);
			TweenColor.Begin(Background_2.gameObject,1,Color_1);
		}
	}

	
	/// <summary>
	/// Halfway through the inward tween, refreshes the cells and tweens each one from the centre
	/// back to its saved position over one second, then starts ResetBtn by name.
	/// </summary>
	private IEnumerator Extend(PetSkillCell[] obj,Vector3[] positionArray)
	{
		yield return new WaitForSeconds(0.5f);
	
		RefreshUI();	
		
		for (int i = 0; i < hole; i++) {
			TweenPosition pos2=TweenPosition.Begin(obj[i].gameObject,1,positionArray[i]);
			pos2.method=UITweener.Method.Acceler;
			pos2.from=new Vector3(0f,0f,0f);
		}
		StartCoroutine("ResetBtn");
	}
	
	/// <summary>
	/// After 0.6 s, ends the change state, so RefreshUI sets colours again, and re-enables the
	/// button and the labels hidden by OnChange.
	/// </summary>
	private IEnumerator ResetBtn()
	{
		yield return new WaitForSeconds(0.6f);
		isChanging=false;
		ChangeBtn.collider.enabled=true;
		
		for (int i = 0; i < hole; i++) {
			m_petSkillArray[i].SkillName.enabled=true;
			m_petSkillArray[i].OpenLbl.enabled=true;
		}
	}
	
	private void OnCloseSkillActive()
	{
		SkillActive.SetActive(false);
	}
	
	/// <summary>
	/// Returns the list index recorded by RefreshUI, not a slot number.
	/// </summary>
	public static int GetCurActiveHole()
	{
		return curRefreshLabelID;
	}
}
