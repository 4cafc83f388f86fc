/*
 * Shows one of four pet training attributes, selected by the 1-based curAttr, with its level,
 * effect text, success rate and the bag count of the required item, and sends upgrade requests.
 * RefreshUI compares the training level with oldLevel, stores the difference in isUpdate and moves
 * oldLevel up. When the PetTrainUpdate event arrives, UpdateTrain refreshes and shows a floating
 * label if the level rose. Each attribute switch resets oldLevel after refreshing, so a switch is
 * never counted as an upgrade.
 */
using UnityEngine;
using System;


public class TrainUI : MonoBehaviour {
	
	public UILabel Name;
	
	public UILabel Level;
	
	public UILabel Explain;
	
	public UILabel Success;
	
	public ItemCell cell;
	
	public UITexture[] texture;
	
	public UITexture curTrexture;
	
	public UILabel buttonLbl;
		
	public UILabel costLbl;
		
	public UILabel UpdateLbl;
	
	public UILabel SuccessLbl;
	
	public UILabel MaxLbl;
	
	public UIImageButton UpdateBtn;
	
	private int curAttr=1;
	
	public GameObject PrefabLblUpdate;
	
	private int totalNum;
	
	private int oldLevel;
	
	private int isUpdate;
	
	void OnEnable()
	{
		// Loads the icons for training types 1..4, so texture needs at least four entries.
		for (int i = 0; i < 4; i++) {
			WDBSheetLine trainLine=CDataMgr.Pet_traintype.GetData(i+1);
			texture[i].material=Singleton<TextureMgr>.Instance.GetMaterialPath(trainLine.GetData<string>(WDB_Pet_traintype.icon), texture[i], false);
			texture[i].depth = 15;
			texture[i].transform.localScale = new Vector3(88,88,1);
		}
		
		// curAttr is 1-based and the icon array is 0-based.
		curTrexture.material=texture[curAttr-1].material;
		curTrexture.depth = 15;
		
		RefreshUI();
		
		Singleton<Client>.Instance.PetTrainUpdate+=UpdateTrain;
		// Sets the baseline level again after RefreshUI, the same way each OnAttr handler does.
		oldLevel=Client.PetMgr.FindTraining(curAttr).level;		
	}
	
	void OnDisable()
	{
		Singleton<Client>.Instance.PetTrainUpdate-=UpdateTrain;
	}
	
	/// <summary>
	/// OnAttr1 to OnAttr4 differ only in the attribute number they select.
	/// </summary>
	private void OnAttr1()
	{
		curAttr=1;
		RefreshUI();
		
				
		oldLevel=Client.PetMgr.FindTraining(curAttr).level;
		
	}
	
	private void OnAttr2()
	{
		curAttr=2;
		RefreshUI();		
		oldLevel=Client.PetMgr.FindTraining(curAttr).level;
	}
	
	private void OnAttr3()
	{
		curAttr=3;
		RefreshUI();
		oldLevel=Client.PetMgr.FindTraining(curAttr).level;
	}
	
	private void OnAttr4()
	{
		curAttr=4;
		RefreshUI();
		oldLevel=Client.PetMgr.FindTraining(curAttr).level;
	}
	
	
	
	private void RefreshUI(){
			
		WDBSheetLine attrLine=CDataMgr.Pet_traintype.GetData(curAttr);
		if(attrLine!=null)
		{
			// The attribute multiplier is stored as text and scales trainNum2; for example 1.5 ×
			// 40 gives 60.
			float attr=Convert.ToSingle(attrLine.GetData<string>(WDB_Pet_traintype.attrNum));
			int attr1=attrLine.GetData<int>(WDB_Pet_traintype.attr1);
			int attr2=attrLine.GetData<int>(WDB_Pet_traintype.attr2);
	
			string attr1Str=CDataMgr.GetPublicEffectString(attr1);
			string attr2Str=CDataMgr.GetPublicEffectString(attr2);
			Name.text=attrLine.GetData<string>(WDB_Pet_traintype.trainItem);
	
				net_protocol.PBPetTraining curTrain= Client.PetMgr.FindTraining(curAttr);
			
			if(curTrain!=null)
			{		
					int level =curTrain.level;
					// Level change since the last refresh; for example 3 to 4 gives 1. UpdateTrain
					// reads this through CreateLbL.
					isUpdate=level-oldLevel;
					oldLevel=level;
				Level.text=Singleton<InnerLocalization>.Instance.LevelMark+Singleton<InnerLocalization>.Instance.Blank+level;
	
				WDBSheetLine LineTrain=CDataMgr.Pet_train.GetData(level);
				if(LineTrain!=null)
				{
					int trainNum1=LineTrain.GetData<int>(WDB_Pet_train.trainNum1);
					int trainNum2=LineTrain.GetData<int>(WDB_Pet_train.trainNum2);
					 		trainNum2= Convert.ToInt32(attr*trainNum2);
					
					int trainItem=LineTrain.GetData<int>(WDB_Pet_train.trainItem);
					
					 		
					// Above level 0 the text includes the numbers, and trainNum1 is divided as an
					// integer, so 250 shows as 2. At level 0 only the attribute names are shown.
					if(curTrain.level>0)
					{
						Explain.text=string.Format(CDataMgr.GetText(EClientText.E_CT_10728),attr1Str,trainNum1/100,attr2Str,trainNum2);
						buttonLbl.text=string.Format(CDataMgr.GetText(EClientText.E_CT_5419));
					}
					else
					{
						Explain.text=string.Format(CDataMgr.GetText(EClientText.E_CT_10634),attr1Str,attr2Str);
						buttonLbl.text=string.Format(CDataMgr.GetText(EClientText.E_CT_10635));
					}
					
					curTrexture.material=texture[curAttr-1].material;
					
					// A trainItem of -1 marks the last level: the cost and rate are hidden, the
					// max text is shown and the button is disabled.
					if(trainItem!=-1)
					{
						UpdateLbl.text=CDataMgr.GetText(EClientText.E_CT_5415);
						SuccessLbl.text=CDataMgr.GetText(EClientText.E_CT_5307);
						cell.gameObject.SetActive(true);
						MaxLbl.text=string.Empty;
						
						UpdateBtn.enable=true;
						
						int trainPer=LineTrain.GetData<int>(WDB_Pet_train.trainPer1);
						
						// An extra rate from currPerc is appended in green; for example 3000 and
						// 500 show "30%+5%".
						if(curTrain.currPerc!=0)
						{
							Success.text=(trainPer/100f)+"%"+"+[6fff20]"+(curTrain.currPerc/100f)+"%[-]";
						}
						else
						{
							Success.text=(trainPer/100f)+"%";
						}
						RefreshCell(trainItem);
					}
					else
					{
						UpdateLbl.text=string.Empty;
						SuccessLbl.text=string.Empty;
						cell.gameObject.SetActive(false);
						costLbl.text=string.Empty;
						Success.text=string.Empty;
						MaxLbl.text=CDataMgr.GetText(EClientText.E_CT_10644);
		
						UpdateBtn.enable=false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Adds up the quantity of every main-bag stack with this item ID and shows the first stack
	/// found; with none, the cell shows a new item for that ID with a count of 0.
	/// </summary>
	private void RefreshCell(int trainItem)
	{
		CItem item = new CItem();
		item.Init(trainItem, 0, 0 ,string.Empty);
		totalNum=0;
		CContainer cont=Client.Inventory.GetMainBag();
		for(int i = 0; i < cont.GetCapability(); ++i)
		{
			CItem foundItem = cont.LookItem(i);
			if (foundItem != null)
			{
				if(foundItem.GetID()==trainItem)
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
		cell.SetItemCountAdColor(totalNum);	
		cell.SetItemBackSpriteColor();	
		int quality = CDataMgr.Item.GetData<int>(trainItem, CItemTableField.Quality);
		string props_texttname = CDataMgr.Item.GetData<string>(trainItem, CItemTableField.ItemName);
		costLbl.text=string.Format("[{0}]{1}[-]",CItemProto.QuanlityColorString[quality],props_texttname);
	}
	
	void OnUpdate()
	{
		CClientSendMessage.SendPetTrainUpdate(curAttr);
		// Turns off the button's collider so repeated clicks send no further requests.
		UpdateBtn.gameObject.collider.enabled=false;
	}
		
	/// <summary>
	/// Always spawns the label at a fixed point (270,-200) under this panel, rising 30 units; it
	/// has text only when the level went up.
	/// </summary>
	private void CreateLbL(int isUpdate)
	{
		Vector3 pos=new Vector3(270f,-200f,0);
		GameObject lblObject=((Instantiate(PrefabLblUpdate,pos,Quaternion.identity)))as GameObject;
		Transform parent= lblObject.transform;
		parent.parent=this.gameObject.transform;
		parent.localPosition=pos;
		parent.localScale=20*Vector3.one;
		Crystallbl crystallbl=lblObject.GetComponent<Crystallbl>();	
		Vector3 pos1=new Vector3(pos.x,pos.y,pos.z);
		Vector3 pos2=new Vector3(pos1.x,pos1.y+30,pos1.z);
		crystallbl.Init(pos1,pos2);
		UILabel lbl=lblObject.GetComponent<UILabel>();
		if(isUpdate>0)
		{
			lbl.text=string.Format(CDataMgr.GetText(EClientText.E_CT_312));
		}
		else
		{
			lbl.text=string.Empty;
		}
					
	}
	
	private void UpdateTrain()
	{
			// RefreshUI must run first because it sets the isUpdate value passed on the next line.
			RefreshUI();
			CreateLbL(isUpdate);
	}


}
