/*
 * Rebuilds the award log each time the client raises TigerLog. It first destroys the rows from the
 * last build, then adds one AwardLogCell per award under m_CellList. Each row is labelled by award
 * type and dragging it moves the whole list. Rows stack 35 units apart downward from y 60.
 */
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public class TigerAwardLog : MonoBehaviour {

	public GameObject m_CellList;
	private HashSet<GameObject> prefabs = new HashSet<GameObject>();

	void Awake(){
		Singleton<Client>.Instance.TigerLog += showLogUI;
	}

	void OnDestroy(){
		Singleton<Client>.Instance.TigerLog -= showLogUI;
	}

	void Start () {
	}
	
	void Update () {
	}

	private void showLogUI(List<S2CSlotAward> awards){
		ClearPrefab();

		int idx = 0;
		foreach( S2CSlotAward s2cData in awards )
		{
			//预加载AwardLogCell
			GameObject Prefab = (GameObject)Resources.Load( "Prefab/UI/AwardLogCell", typeof(GameObject) );
			GameObject item = NGUITools.AddChild( m_CellList, Prefab );
			
			AwardLogCell m_logCell = item.GetComponent<AwardLogCell>();
			
			//补充前端文字
			long iYuanbao = -1;
			// Award type 99 passes the amount as the third argument, and every other type passes
			// -1.
			if(s2cData.awardType == 99)
				iYuanbao = s2cData.award;
			
			m_logCell.SetData( BuildStrByAward( s2cData.awardType ), s2cData.award, 
			                  iYuanbao,
			                  1);
			
			UIDragObject dragObject = item.GetComponent<UIDragObject>();
			dragObject.target = m_CellList.transform;
			
			Vector3 scale = item.transform.localScale;
			scale.Set(1f, 1f, 1f);
			item.transform.localScale = scale;
			
			Vector3 localPostion = item.transform.localPosition;
			localPostion.x = 0;
			// For example, idx 0 sits at y 60 and idx 2 at y -10.
			localPostion.y =  60 - idx * 35;
			localPostion.z = 0;
			item.transform.localPosition = localPostion;

			prefabs.Add(item);
			idx++;

		}
	}

	void OnCloseLog(){
		gameObject.SetActive(false);
		// Closing hides the panel and destroys the rows, so reopening starts empty until new data
		// arrives.
		ClearPrefab();
	}

	private void ClearPrefab(){
		foreach (GameObject child in prefabs) {
			Destroy(child);  
		}
		prefabs.Clear ();
	}

	public string BuildStrByAward( int awardType )	
	{
		string strAwardType = string.Empty;
		// Types other than 0 to 3 give an empty string.
		switch( awardType )
		{
		case 0 : strAwardType = CDataMgr.GetText(4031); break; //金币
		case 1 : strAwardType = CDataMgr.GetText(3004);  break; //水晶石
		case 2 : strAwardType = CDataMgr.GetText(7006);  break; //绑定水晶石
		case 3 : strAwardType = CDataMgr.GetText(3005);  break; //钻石
		}
		return strAwardType;
	}
}
