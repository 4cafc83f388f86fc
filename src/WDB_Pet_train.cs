/*
 * Resolves six column indices of the CDataMgr.Pet_train table the first time the class is used, id
 * from "ID" and the rest from their names with a capital first letter, such as trainPer1 from
 * "TrainPer1"; a null table leaves them at 0.
 */
using UnityEngine;

public class WDB_Pet_train : MonoBehaviour {
	
	public static readonly int id;
	public static readonly int trainItem;
	public static readonly int trainPer1;
	public static readonly int trainPer2;
	public static readonly int trainNum1;
	public static readonly int trainNum2;


	static WDB_Pet_train() {
		WDBData tabData = CDataMgr.Pet_train;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out id);
		tabData.GetFieldByName("TrainItem", out trainItem);
		tabData.GetFieldByName("TrainPer1", out trainPer1);
		tabData.GetFieldByName("TrainPer2", out trainPer2);
		tabData.GetFieldByName("TrainNum1", out trainNum1);
		tabData.GetFieldByName("TrainNum2", out trainNum2);
	}

	
}
