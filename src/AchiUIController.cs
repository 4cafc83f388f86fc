/*
 * Builds an achievement screen from three parts: a left column of category rows, the sub-category
 * buttons each row can expand, and a right-hand list of achievement entries. On enable,
 * AchiUIController destroys and rebuilds seven fixed categories, refreshes the right list, opens
 * the first category at once, clicks its first sub-button and subscribes to achievement changes.
 * ChooseType1 opens one row, closes the others and lays the rows out again. Each row tweens its
 * current_type2 value with FeintPostion, and the row's Update shows or hides one sub-button at a
 * time as that value crosses each button's threshold. Choosing a sub-button reaches
 * OnChoosedButton with an AchiType, which rebuilds the right list from Client.AchiMgr.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fills one achievement row from an AchiDataClient and picks its sprites and colors by the
/// finished state.
/// </summary>
public class AchiOneController : MonoBehaviour {
	
	public UISprite achi_icon;
	public UILabel achi_name;
	public UILabel achi_desc;
	public UILabel achi_finished;
	public UILabel achi_point;
	public UISprite achi_point_bg;
	public string achi_point_bg_open;
	public string achi_point_bg_closed;
	public Color lable_finished;
	public Color lable_doing;


	/// <summary>
	/// GetData returns an object, so each field is cast; AwardAchiPoint must hold a boxed int or
	/// the unboxing cast throws.
	/// </summary>
	public void SetData(AchiDataClient data){
		achi_name.text = (string) data.GetData (WDB_Achi.Name);
		achi_desc.text = (string) data.GetData (WDB_Achi.Desc);
		achi_point.text = ((int)data.GetData(WDB_Achi.AwardAchiPoint)).ToString();
		// Finished and unfinished rows differ in status text, point background, icon and the color
		// of name, description and status, while the point label keeps its color.
		if (data.finished) {
			achi_finished.text = CDataMgr.GetText(EClientText.E_CT_5200);
			achi_point_bg.spriteName = achi_point_bg_open;
			achi_icon.spriteName = (string) data.GetData (WDB_Achi.IconEnable);


			achi_name.color = lable_finished;
			achi_desc.color = lable_finished;
			achi_finished.color= lable_finished;
		}
		else{
			achi_finished.text = CDataMgr.GetText(EClientText.E_CT_5201);
			achi_point_bg.spriteName = achi_point_bg_closed;
			achi_icon.spriteName = (string) data.GetData (WDB_Achi.IconDisable);

			achi_name.color = lable_doing;
			achi_desc.color = lable_doing;
			achi_finished.color = lable_doing;
		}
	}

}

/// <summary>
/// Pairs a sub-category's AchiType key with its display label, as AchiType1Controller.LastAdd
/// consumes it.
/// </summary>
public class CAchiType2UIData{
	public AchiType type2_value;
	public string type2_name;

	/// <summary>
	/// type1_value is the parent category; for example, SetData(1, 10, ...) stores AchiType(1, 10).
	/// </summary>
	public void SetData(int type1_value, int type2_value, string type2_name){
		this.type2_value = new AchiType (type1_value, type2_value);
		this.type2_name = type2_name;
	}
}

/// <summary>
/// Tween that moves no transform; it only interpolates AchiType1Controller.current_type2, which
/// that controller's Update reads to reveal or hide sub-buttons.
/// </summary>
public class FeintPostion : UITweener{
	public float from;
	public float to;
	public AchiType1Controller achi_ctrl;
	
	protected override void OnUpdate (float factor)
	{
		// Linear blend: factor 0 gives from and 1 gives to; with from 40, to 200 and factor 0.5 it
		// sets 120.
		achi_ctrl.current_type2 = from * (1.0f - factor) + to * factor;
	}
	
	/// <summary>
	/// Attaches the tween to the controller's own GameObject, which is where
	/// AchiType1Controller.Update looks for it with GetComponent.
	/// </summary>
	public static FeintPostion Begin(AchiType1Controller go, float duration, float from, float to){
		FeintPostion comp = UITweener.Begin<FeintPostion>(go.gameObject, duration);
		comp.from = from;
		comp.to = to;
		comp.achi_ctrl = go;
		return comp;
	}
}

/// <summary>
/// One expandable category row that owns its sub-category buttons; achi_type2 holds their
/// GameObjects in creation order, and LastInit sizes every per-index array from it.
/// </summary>
public class AchiType1Controller : MonoBehaviour {
	public System.Collections.ArrayList achi_type2 = new System.Collections.ArrayList();
	public bool[] achi_choosed;
	public float type2_start_postion;
	public float type1_space;
	public float type2_space;
	public GameObject type2_prefeb;
	public Transform movePanleObject;
	/// <summary>
	/// Logical open state; SetType2Opened sets it at once, while the step-by-step reveal may still
	/// be running.
	/// </summary>
	private bool type2_opened = false;
	public GameObject type2_choosed_data_recv;
	public GameObject type_collect;
	public UIPanel panel;
	public AchiUIController main;
	
	public bool GetType2Opened(){
		return type2_opened;
	}
	
	public UISprite bg;
	/// <summary>
	/// Threshold of current_type2 for each sub-button, at which Update shows it while opening or
	/// hides it while closing.
	/// </summary>
	private float[] perType2Open;

	private float type2_bg_y;
	private float closeBoxY;
	private float openBoxY;
	private bool type2_opening;
	/// <summary>
	/// Animated extent of the expanded area, moving between closeBoxY and openBoxY; FeintPostion
	/// writes it.
	/// </summary>
	public float current_type2;
	
	/// <summary>
	/// When set, the buttons revealed during the next opening receive OnReset; the flag clears
	/// after the last button appears.
	/// </summary>
	private bool next_reset_type2;
	
	/// <summary>
	/// Must run after all AddChild calls, because it sizes the arrays from achi_type2.Count and
	/// uses type2_bg_y, which AddChild takes from the last child.
	/// </summary>
	public void LastInit(){
		float height_bg = bg.gameObject.transform.localScale.y;
		// Example: a type1_space of -68 and a background height of 10 give a closeBoxY of 58.
		closeBoxY = Mathf.Abs(type1_space)-height_bg;
		openBoxY = Mathf.Abs(this.GetChildHeight())-height_bg;
		perType2Open = new float[achi_type2.Count];
		for(int i = 0;i<achi_type2.Count;i++){
			// Example: with start -40, space -50, type2_bg_y 40 and background height 10, index 1
			// gets |-90| + 20 - 5 = 105.
			perType2Open[i] = Mathf.Abs(type2_start_postion + type2_space*i) + type2_bg_y/2.0f - height_bg/2.0f;
		}
		// Starts the animated value at the resting extent for the current state, so no partial
		// reveal is pending.
		current_type2 = type2_opened?openBoxY:closeBoxY;

		achi_choosed = new bool[achi_type2.Count];
	}

	/// <summary>
	/// Acts only when the requested state differs (XOR); otherwise it just stores opened again.
	/// </summary>
	public void SetType2Opened(bool opened, bool immediately){
		if (type2_opened^opened) {
			this.type2_opening = opened;
			if(!immediately){
				if(opened){
					// The animated path moves next_dis_type2 one step from its resting value: -1
					// after a close becomes 0, so revealing starts at the first button, and Count
					// after an open becomes Count-1, so hiding starts at the last.
					next_dis_type2 = next_dis_type2+1;
				}else{
					next_dis_type2 = next_dis_type2-1;
				}
				// A 0.2-second linear tween that starts from the present current_type2, so
				// reversing mid-animation continues from where it stands.
				FeintPostion feint = FeintPostion.Begin(this, 0.2f, current_type2, opened?openBoxY:closeBoxY);
				feint.method = UITweener.Method.Linear;
			}
			else{
				// The immediate path puts next_dis_type2 outside Update's 0..Count-1 range, so no
				// step-by-step reveal follows.
				if(opened){
					next_dis_type2 = achi_type2.Count;
				}else{
					next_dis_type2 = -1;
				}
				
				SetActive(true);
			}
		}
		this.type2_opened = opened;
	}

	int next_dis_type2 = -1;

	/// <summary>
	/// Hides the sub-buttons when the row is re-enabled while closed.
	/// </summary>
	void OnEnable(){
		if (!type2_opened) {
			SetActive(false);
		}
	}

	/// <summary>
	/// Instantiates a sub-button under type_collect, places it by index, sends its dragging to
	/// movePanleObject and wires its selection receiver.
	/// </summary>
	public GameObject AddChild(AchiType data, string name){
		
		GameObject childbox = (GameObject)GameObject.Instantiate (this.type2_prefeb);
		childbox.transform.parent = this.type_collect.transform;

		Vector3 scale = childbox.transform.localScale;
		scale.Set (1.0f, 1.0f, 1.0f);
		childbox.transform.localScale = scale;

		Vector3 position = childbox.transform.localPosition;
		position.x = 0;
		// Buttons stack by index; with start -40 and space -50, the third sits at -40 + -50 * 2 =
		// -140.
		position.y = type2_start_postion + type2_space * achi_type2.Count;
		position.z = 0;
		childbox.transform.localPosition = position;

		childbox.GetComponent<UIDragObject> ().target = movePanleObject;
		UIRadioLableButton child_radio = childbox.GetComponent<UIRadioLableButton>();
		// userData carries this sub-category's AchiType, and the receiver is
		// type2_choosed_data_recv, which AddType1 sets to the AchiUIController's GameObject.
		child_radio.userData = data;
		child_radio.userDataRecv_Order = new GameObject[1];
		child_radio.userDataRecv_Order[0] = this.type2_choosed_data_recv;

		(childbox.GetComponentsInChildren<UILabel> (true)[0]).text = name;
		this.achi_type2.Add (childbox);

		// Overwritten for each child, so LastInit uses the background height of the last child,
		// taken from the first UISprite found in it.
		type2_bg_y = childbox.GetComponentsInChildren<UISprite>(true)[0].gameObject.transform.localScale.y;

		return childbox;
	}

	/// <summary>
	/// Needs achi_choosed already sized by LastInit; sends OnReset to every button and clears its
	/// chosen flag.
	/// </summary>
	public void UnChooseAllType2(){
		for (int i=0; i<achi_type2.Count; i++) {
			GameObject go = (GameObject)achi_type2[i];
			UIRadioLableButton node_ctrl = go.GetComponent<UIRadioLableButton>();
			node_ctrl.SendMessage("OnReset");
			achi_choosed[i]=false;
		}
	}

	public void SetActive(bool active){
		foreach(GameObject obj in achi_type2){
			obj.SetActive(active);
		}
	}

	/// <summary>
	/// Destroy is deferred to the end of the frame, but the list is emptied now so that new
	/// children index from 0.
	/// </summary>
	public void Clear(){
		foreach(GameObject obj in achi_type2){
			GameObject.Destroy(obj);
		}
		achi_type2.Clear();
	}

	/// <summary>
	/// Order matters: Clear first so positions restart, LastInit after all children exist, then
	/// reset and hide every sub-button.
	/// </summary>
	public void LastAdd(CAchiType2UIData[] datas){
		Clear();
		foreach(CAchiType2UIData data in datas){
			AddChild(data.type2_value,data.type2_name);
		}
		LastInit();
		UnChooseAllType2();
		SetActive(false);
	}
	
    /// <summary>
    /// Acts only while a FeintPostion is attached and next_dis_type2 is within 0..Count-1; it shows
    /// or hides at most one sub-button per frame.
    /// </summary>
    void Update(){
		FeintPostion fp = this.GetComponent<FeintPostion>();
		if(fp!=null && next_dis_type2>=0 && next_dis_type2<achi_type2.Count){
			// Opening: once current_type2 reaches the pending button's threshold, that button is
			// shown (and reset if flagged), and the index advances.
			if(type2_opening){
				//chucan
				if(current_type2 >= perType2Open[next_dis_type2]){
					GameObject next = (GameObject) achi_type2[next_dis_type2];
					next.SetActive(true);
					if(next_reset_type2){
						next.SendMessage("OnReset");
					}
					// After the last button appears, a non-zero constrain offset means it lies
					// outside the panel's clip area, so the left column springs by one type2_space
					// step.
					if(next_dis_type2 == achi_type2.Count-1){
						Bounds pb = NGUIMath.CalculateRelativeWidgetBounds(panel.cachedTransform, next.transform);
						Vector3 constraint = panel.CalculateConstrainOffset(pb.min, pb.max);
						if(constraint.magnitude>0){
							Vector3 pos = movePanleObject.localPosition;
							pos.y = pos.y-type2_space;
							SpringPosition sppos = SpringPosition.Begin(movePanleObject.gameObject, pos, 13);
							sppos.ignoreTimeScale = true;
							sppos.worldSpace = false;
						}
						next_reset_type2 = false;
				}
					next_dis_type2 = next_dis_type2 + 1;
				}

			}else{
				//tuisuo
				if(current_type2 <= perType2Open[next_dis_type2]){
					// Closing: once current_type2 falls to this button's threshold, the button is
					// hidden and the index steps back toward -1.
					GameObject next = (GameObject) achi_type2[next_dis_type2];
					next.SetActive(false);
					next_dis_type2 = next_dis_type2 - 1;
				}
			}
		}
		
		
	}
	
	/// <summary>
	/// Toggles this row through ChooseType1 with animation.
	/// </summary>
	public void OnClick(){
		main.ChooseType1 (this, type2_opened, false);
	}
	
	/// <summary>
	/// Height of the expanded row; with start -40, space -50 and four children it is -80 + -150 =
	/// -230, and with no children it becomes start * 2 - space.
	/// </summary>
	public float GetChildHeight(){
		return type2_start_postion * 2 + type2_space*(achi_type2.Count-1);
	}

	/// <summary>
	/// Flags only closed rows, so the buttons of a row opened later are reset as they appear; open
	/// rows are left as they are.
	/// </summary>
	public void nextResetType2(){
		this.next_reset_type2 = !type2_opened;
	}
	
	/// <summary>
	/// Needs at least one sub-button; sending OnClick to the first one selects it.
	/// </summary>
	public void Click0(){
		((GameObject)achi_type2[0]).SendMessage("OnClick");
	}
}

/// <summary>
/// Owns the category column and the achievement list; currentChooseType12 stays null until a
/// sub-button is chosen, and refreshes are skipped while it is null.
/// </summary>
public class AchiUIController : MonoBehaviour {
	public GameObject achi_type1_prefeb;
	public Transform left_box_moveable;
	public UIPanel panel;
	private AchiType currentChooseType12;
	public GameObject achi_node;
	public Transform achi_node_moveable;
	/// <summary>
	/// Number of entries placed since the last RemoveAchiNodes; it sets the Y of each new entry.
	/// </summary>
	private int achi_node_count;
	public Vector3 achi_node_moveable_position_default;
	public float type1_start_postion = -40;
	public float type1_space = -68;
	public float achi_node_space = 10;
	public float achi_node_height = 57;
	public System.Collections.ArrayList achi_type1 = new System.Collections.ArrayList();

	public UILabel label_CurrentAchiPoint;
	public UILabel label_CurrentCompletedValue;
	public UILabel label_CurrentCompletedPercent;
	public UISlider slider_AchiPointPercent;
	
	void RemoveTypeAll(){
		foreach(AchiType1Controller ctrl in achi_type1){
			GameObject.Destroy(ctrl.gameObject);
		}
		achi_type1.Clear();
	}
	
	/// <summary>
	/// Places the row at type1_start_postion + type1_space * index, for example -40 + -68 * 2 =
	/// -176 for the third row, and links the row back to this controller.
	/// </summary>
	AchiType1Controller AddType1(string name){
		GameObject type1box = (GameObject)GameObject.Instantiate (this.achi_type1_prefeb);
		type1box.transform.parent = this.left_box_moveable;

		Vector3 scale = type1box.transform.localScale;
		scale.Set (1.0f, 1.0f, 1.0f);
		type1box.transform.localScale = scale;
		
		Vector3 position = type1box.transform.localPosition;
		position.x = 0;
		position.y = type1_start_postion + type1_space * achi_type1.Count;
		position.z = 0;
		type1box.transform.localPosition = position;

		type1box.GetComponent<UIDragObject> ().target = left_box_moveable;
		AchiType1Controller type1Controller = type1box.GetComponent<AchiType1Controller> ();
		// Sub-buttons created later by LastAdd send their selection to this GameObject.
		type1Controller.type2_choosed_data_recv = this.gameObject;
		type1Controller.movePanleObject = left_box_moveable;
		type1Controller.main = this;
		type1Controller.panel = panel;

		(type1box.GetComponentsInChildren<UILabel> (true)[0]).text = name;

		// Copied before LastAdd runs, so LastInit's closeBoxY uses the same step as the layout.
		type1Controller.type1_space = this.type1_space;

		this.achi_type1.Add (type1Controller);
		return type1Controller;
	}
	
	void AddAchiNode(AchiDataClient data ){
		
		GameObject nodebox = (GameObject)GameObject.Instantiate (this.achi_node);
		nodebox.transform.parent = this.achi_node_moveable;

		Vector3 scale = nodebox.transform.localScale;
		scale.Set (1.0f, 1.0f, 1.0f);
		nodebox.transform.localScale = scale;
		
		Vector3 position = nodebox.transform.localPosition;
		position.x = 0;
		// Entries stack downward; with height 57 and space 10, entry 0 is centered at -28.5 and
		// entry 1 at -95.5.
		position.y = -achi_node_height/2.0f - (achi_node_height+achi_node_space)*achi_node_count;
		position.z = 0;
		nodebox.transform.localPosition = position;
		
		nodebox.GetComponent<UIDragObject> ().target = achi_node_moveable;

		//set data
		AchiOneController ctrl = nodebox.GetComponent<AchiOneController> ();
		ctrl.SetData (data);
		
		
		this.achi_node_count ++;
		
	}
	
	/// <summary>
	/// Builds seven fixed categories; each (category, sub-category) pair is the key that
	/// RefreshRightAchiNode requests from AchiMgr.
	/// </summary>
	void AddTypes(){
		AchiType1Controller achi_1 = AddType1 (CDataMgr.GetText(EClientText.E_CT_5000));
		CAchiType2UIData[] achi1_data = new CAchiType2UIData[4] {
						new CAchiType2UIData(), 
						new CAchiType2UIData(), 
						new CAchiType2UIData(), 
						new CAchiType2UIData()
					};
		
		achi1_data [0].SetData (1, 10, CDataMgr.GetText(EClientText.E_CT_5100));
		achi1_data [1].SetData (1, 11, CDataMgr.GetText(EClientText.E_CT_5101));
		achi1_data [2].SetData (1, 12, CDataMgr.GetText(EClientText.E_CT_5102));
		achi1_data [3].SetData (1, 13, CDataMgr.GetText(EClientText.E_CT_5103));
		achi_1.LastAdd (achi1_data);
		
		AchiType1Controller achi_2 = AddType1 (CDataMgr.GetText(EClientText.E_CT_5001));
		CAchiType2UIData[] achi2_data = new CAchiType2UIData[2] {
						new CAchiType2UIData(), 
						new CAchiType2UIData()
					};
		
		achi2_data [0].SetData (2, 20, CDataMgr.GetText(EClientText.E_CT_5104));
		achi2_data [1].SetData (2, 21, CDataMgr.GetText(EClientText.E_CT_5105));
		
		achi_2.LastAdd (achi2_data);
		
		AchiType1Controller achi_3 = AddType1 (CDataMgr.GetText(EClientText.E_CT_5002));
		CAchiType2UIData[] achi3_data = new CAchiType2UIData[2] {
						new CAchiType2UIData(), 
						new CAchiType2UIData()
					};
		
		achi3_data [0].SetData (3, 30, CDataMgr.GetText(EClientText.E_CT_5106));
		achi3_data [1].SetData (3, 31, CDataMgr.GetText(EClientText.E_CT_5107));
		
		achi_3.LastAdd (achi3_data);
		
		AchiType1Controller achi_4 = AddType1 (CDataMgr.GetText(EClientText.E_CT_5003));
		CAchiType2UIData[] achi4_data = new CAchiType2UIData[5] {
						new CAchiType2UIData(), 
						new CAchiType2UIData(), 
						new CAchiType2UIData(), 
						new CAchiType2UIData(), 
						new CAchiType2UIData()
					};
		
		achi4_data [0].SetData (4, 40, CDataMgr.GetText(EClientText.E_CT_5108));
		achi4_data [1].SetData (4, 41, CDataMgr.GetText(EClientText.E_CT_5109));
		achi4_data [2].SetData (4, 42, CDataMgr.GetText(EClientText.E_CT_5110));
		achi4_data [3].SetData (4, 43, CDataMgr.GetText(EClientText.E_CT_5111));
		achi4_data [4].SetData (4, 44, CDataMgr.GetText(EClientText.E_CT_5122));
		
		achi_4.LastAdd (achi4_data);
		
		AchiType1Controller achi_5 = AddType1 (CDataMgr.GetText(EClientText.E_CT_5004));
		CAchiType2UIData[] achi5_data = new CAchiType2UIData[5] {
						new CAchiType2UIData(), 
						new CAchiType2UIData(), 
						new CAchiType2UIData(), 
						new CAchiType2UIData(), 
						new CAchiType2UIData()
					};
		
		achi5_data [0].SetData (5, 50, CDataMgr.GetText(EClientText.E_CT_5112));
		achi5_data [1].SetData (5, 51, CDataMgr.GetText(EClientText.E_CT_5113));
		achi5_data [2].SetData (5, 52, CDataMgr.GetText(EClientText.E_CT_5114));
		achi5_data [3].SetData (5, 53, CDataMgr.GetText(EClientText.E_CT_5115));
		achi5_data [4].SetData (5, 54, CDataMgr.GetText(EClientText.E_CT_5116));
		
		achi_5.LastAdd (achi5_data);
		
		AchiType1Controller achi_6 = AddType1 (CDataMgr.GetText(EClientText.E_CT_5005));
		CAchiType2UIData[] achi6_data = new CAchiType2UIData[2] {
						new CAchiType2UIData(), 
						new CAchiType2UIData()
					};
		
		achi6_data [0].SetData (6, 60, CDataMgr.GetText(EClientText.E_CT_5117));
		achi6_data [1].SetData (6, 61, CDataMgr.GetText(EClientText.E_CT_5118));
		
		achi_6.LastAdd (achi6_data);
		
		AchiType1Controller achi_7 = AddType1 (CDataMgr.GetText(EClientText.E_CT_5006));
		CAchiType2UIData[] achi7_data = new CAchiType2UIData[3] {
						new CAchiType2UIData(), 
						new CAchiType2UIData(), 
						new CAchiType2UIData()
					};
		
		achi7_data [0].SetData (7, 70, CDataMgr.GetText(EClientText.E_CT_5119));
		achi7_data [1].SetData (7, 71, CDataMgr.GetText(EClientText.E_CT_5120));
		achi7_data [2].SetData (7, 72, CDataMgr.GetText(EClientText.E_CT_5121));
		achi_7.LastAdd (achi7_data);
		
	}
	
	/// <summary>
	/// Rebuilds in this order: categories, then the right list for any earlier selection
	/// (currentChooseType12 survives a disable), then opens row 0 at once and clicks its first
	/// sub-button, which needs at least one row. It subscribes to AchiChanged last.
	/// </summary>
	void OnEnable(){
		RemoveTypeAll ();
		AddTypes ();
		OnEnterResp ();
		ChooseType1 (((AchiType1Controller)achi_type1[0]), true, true);
		((AchiType1Controller)achi_type1 [0]).Click0 ();;
		
		//achievement   adding
		Singleton<Client>.Instance.AchiChanged += OnAchiChanged;
	}
	
	/// <summary>
	/// Unsubscribes to match OnEnable, so repeated enables do not stack handlers.
	/// </summary>
	void OnDisable(){
		//achievement   adding
		Singleton<Client>.Instance.AchiChanged -= OnAchiChanged;
	}

	/// <summary>
	/// Opening a closed row closes every other row; choosing an open row only closes it.
	/// </summary>
	public void ChooseType1(AchiType1Controller type1, bool type2_opened, bool immediately){
		if (!type1.GetType2Opened ()) {
			for (int i=0; i<achi_type1.Count; i++) {
				AchiType1Controller t1ctrl = (AchiType1Controller)achi_type1[i];
				if(t1ctrl != type1){
					t1ctrl.SetType2Opened(false, immediately);
				}
			}
			type1.SetType2Opened(true, immediately);
		} else {
			type1.SetType2Opened(false, immediately);
		}
		
		// Lays out every row from the top by a running Y that grows by GetChildHeight for an open
		// row and by type1_space otherwise; with start -40, space -68 and row 0 open at -230, the
		// rows sit at -40, -270 and -338.
		float new_type1_y = type1_start_postion;
		for (int j=0; j<achi_type1.Count; j++) {
			AchiType1Controller t1ctrl = (AchiType1Controller)achi_type1[j];
			Vector3 to = t1ctrl.gameObject.transform.localPosition;
			to.y = new_type1_y;
			
			if (immediately) {
				t1ctrl.gameObject.transform.localPosition = to;
			} else {
				
				// Rows tween for 0.2 s, the same length as the sub-button tween.
				TweenPosition tp = TweenPosition.Begin (t1ctrl.gameObject, 0.2f, to);
				tp.method = UITweener.Method.Linear;
			}
			
			if (t1ctrl.GetType2Opened ()) {
				new_type1_y = new_type1_y + t1ctrl.GetChildHeight();
			} else {
				new_type1_y = new_type1_y + type1_space;
			}
		}

	}
	
	/// <summary>
	/// data must be an AchiType; every row is flagged for reset-on-reveal before the right list is
	/// rebuilt.
	/// </summary>
	public void OnChoosedButton(object data){
		currentChooseType12 = (AchiType)data;
		foreach(AchiType1Controller type1 in achi_type1){
			type1.nextResetType2();
		}
		RefreshRightAchiNode ();
	}
	
	void RemoveAchiNodes(){
		NGUITools.RemoveChild (this.achi_node_moveable);
		achi_node_count = 0;
		// Stops any running spring so it cannot pull the list away after it snaps back to the
		// default position.
		SpringPosition spring = achi_node_moveable.gameObject.GetComponent<SpringPosition> ();
		if (spring != null) {
			spring.enabled = false;
		}
		achi_node_moveable.localPosition = achi_node_moveable_position_default;
	}
	
	/// <summary>
	/// Needs a non-null currentChooseType12; a null result from AchiMgr leaves the list empty.
	/// </summary>
	public void RefreshRightAchiNode(){
		RemoveAchiNodes ();
		System.Collections.ArrayList achis = Client.AchiMgr.GetAchiDataClient (currentChooseType12.type1, currentChooseType12.type2);
		
		if (achis != null) {
			foreach(AchiDataClient achi in achis){
				AddAchiNode(achi);
			}
		}
	}
	
	void OnEnterResp(){
		if (currentChooseType12 != null) {
			RefreshRightAchiNode ();
		}
		SetAchiPointData ();
	}
	
	/// <summary>
	/// A null data refreshes the list unconditionally; otherwise it refreshes only when the
	/// achievement's categories match the current selection. The point summary updates in every
	/// case.
	/// </summary>
	void OnAchiChanged(AchiDataClient data){
		if (currentChooseType12 != null) {	
			if(data != null){
				int type1 = (int)data.GetData (WDB_Achi.Category1);
				int type2 = (int)data.GetData (WDB_Achi.Category2);
				if(currentChooseType12.type1 == type1 && currentChooseType12.type2 == type2){
					RefreshRightAchiNode();
				}
			}else{
				RefreshRightAchiNode();
			}
		}
		SetAchiPointData ();
	}

	private void SetAchiPointData(){
		int current = Client.AchiMgr.CurrentAchiPoint;
		label_CurrentAchiPoint.text = current.ToString();
		int total = Client.AchiMgr.TotalAchiPoint;
		// A total of 0 leaves the slider unchanged rather than dividing by zero.
		if (total != 0) {
			slider_AchiPointPercent.sliderValue = (float)current / (float)total;
		}
		int counttotal = Client.AchiMgr.TotalCount;
		int countcomplete = Client.AchiMgr.CompleteCount;
		label_CurrentCompletedValue.text = string.Format("{0:d}/{1:d}", countcomplete, counttotal);
		// Integer percent, truncated: 7 of 9 gives 700 / 9 = 77%.
		label_CurrentCompletedPercent.text = string.Format("{0:d}%", counttotal != 0 ? countcomplete * 100 / counttotal : 0);
	}

}
