/*
 * Shows the equipped pet (CurEquipItemID): its quality-coloured name and quality, level,
 * experience bar, animated model and the main-bag count of the feed item, and sends feed requests.
 * It refreshes on enable and again on the PetFeed and PetSell events, and on disable it
 * unsubscribes, moves UpdateObj back and destroys the avatar.
 */
using UnityEngine;

public class UpdateUI : MonoBehaviour {
	
	public UILabel petName;
	
	public UILabel levelLbl;
	
	public UILabel qualityLbl;
	
	public UISlider expBar;
	
	public UILabel expLbl;
	
	public ItemCell cell;
		
	public GameObject m_AvatarParent;
	public GameObject m_AvatarPrefab;
	private PetAvatar avatar;
	
	public UITexture m_texture;
	
	public GameObject UpdateObj;
	
	private int totalNum;
		
	void OnEnable()
	{
		RefreshUI();
		Singleton<Client>.Instance.PetFeed+=RefreshUI;
		Singleton<Client>.Instance.PetSell+=PetSell;
	}
	
	void OnDisable()
	{
		Singleton<Client>.Instance.PetFeed-=RefreshUI;
		Singleton<Client>.Instance.PetSell-=PetSell;
		
		// Vector3.back*6 puts UpdateObj at local (0,0,-6) each time the panel closes.
		UpdateObj.transform.localPosition=Vector3.back*6;
		if(avatar != null)
		{
			GameObject.Destroy(avatar.gameObject);
			avatar = null;
		}
	}
	
	private void RefreshUI()
	{
		Pet pet = Client.PetMgr.FindPet(Client.PetMgr.CurEquipItemID);
		if ( pet != null)
		{
			InitPet(pet);	
			
			WDBSheetLine line =CDataMgr.Pet_pet.GetData(pet.PetDbID);
			
			if(line!=null)	
			{
				string name=line.GetData<string>(WDB_Pet_pet.petName);
				int quality=line.GetData<int>(WDB_Pet_pet.petQua);
				string qulaityColor=CItemProto.QuanlityColorString[quality];
						
				petName.text=string.Format("[{0}]{1}[-]",qulaityColor,name);
			
				WDBSheetLine qualityLine =CDataMgr.Pet_quality.GetData(quality);
				if (qualityLine!=null) {
					qualityLbl.text=string.Format("[{0}]{1}[-]",qulaityColor,qualityLine.GetData<string>(WDB_Pet_quality.Name));
				}
			}
			
			
			levelLbl.text=(pet.Level).ToString();
								
			RefreshExpLevel(pet);
		
			// The feed item ID is read from row 1 of the pet config table.
			RefreshCell(CDataMgr.Pet_config.GetData<int>(1, WDB_Pet_config.levelItem));
		}
	}
	
	
	/// <summary>
	/// Below the max level, with a level other than 0, the bar is curExp over the table value for
	/// this level; for example 150 of 600 gives 0.25. If that value is -1, or the pet is at max
	/// level, the previous level's requirement is shown as a full bar. Level 0 leaves the bar at 0
	/// and the text unchanged.
	/// </summary>
	private void RefreshExpLevel(Pet pet)
	{
		if ( pet != null)
		{
			int curExp = pet.CurExp;
			int level = pet.Level;
			expBar.sliderValue = 0.0f;
			
			WDBSheetLine line =CDataMgr.Pet_pet.GetData(pet.PetDbID);
			int levelMax=line.GetData<int>(WDB_Pet_pet.levelMax);
			
			int levelExp = 0;
			if ( level != 0&&level<levelMax) 
			{
				levelExp = CDataMgr.Pet_level.GetData<int>(level, WDB_Pet_level.exp);
				if(levelExp!=-1)
				{
					expBar.sliderValue = ((float)curExp)/(float)levelExp ;
					expLbl.text = string.Format(CDataMgr.GetText(EClientText.E_CT_1004), curExp, levelExp);
				}
				else 
				{
					levelExp = CDataMgr.Pet_level.GetData<int>(level-1, WDB_Pet_level.exp);
					expBar.sliderValue = ((float)levelExp)/(float)levelExp ;
					expLbl.text = string.Format(CDataMgr.GetText(EClientText.E_CT_1004),levelExp , levelExp);
				}
			}
			else if(level==levelMax) 
			{
				levelExp = CDataMgr.Pet_level.GetData<int>(level-1, WDB_Pet_level.exp);
				expBar.sliderValue = ((float)levelExp)/(float)levelExp ;
				expLbl.text = string.Format(CDataMgr.GetText(EClientText.E_CT_1004),levelExp , levelExp);
				
			}
						
		}
	}
	
	/// <summary>
	/// Same bag count as TrainUI.RefreshCell, but the count is shown without colour and no name
	/// label is set.
	/// </summary>
	private void RefreshCell(int updateItem)
	{
		CItem item = new CItem();
		item.Init(updateItem, 0, 0 ,string.Empty);
		totalNum=0;
		CContainer cont=Client.Inventory.GetMainBag();
		for(int i = 0; i < cont.GetCapability(); ++i)
		{
			CItem foundItem = cont.LookItem(i);
			if (foundItem != null)
			{
				if(foundItem.GetID()==updateItem)
				 {
					if(totalNum==0)
					{
						item=foundItem.Clone();
					}
					totalNum+=foundItem.m_nQuantity;	
				}
			}
		}
		cell.SetItem(item);		
		
		cell.SetItemCountNoColor(totalNum);		
	}
	
	/// <summary>
	/// Creates the avatar only once and replays the model animation each time; if the pet has no
	/// model, nothing changes.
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

	private void OnUpdatePet()
	{
		CClientSendMessage.SendPetFeed();
	}

	/// <summary>
	/// The event arguments are ignored; any pet sale refreshes the panel.
	/// </summary>
	private void PetSell(int PetID, int displayPet, long roleid)
	{
		RefreshUI();
	}
}
