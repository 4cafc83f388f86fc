/*
 * Resolves the ID, TrainItem, Attr1, Attr2, AttrNum and Icon column indices of
 * CDataMgr.Pet_traintype on first use of the class. If the table is null then, every index stays
 * 0.
 */
using UnityEngine;


public class WDB_Pet_traintype : MonoBehaviour {
	
	public static readonly int id;
	public static readonly int trainItem;
	public static readonly int attr1;
	public static readonly int attr2;
	public static readonly int attrNum;
	public static readonly int icon;

	static WDB_Pet_traintype() {
		WDBData tabData = CDataMgr.Pet_traintype;
		if (tabData == null)
			return;
		tabData.GetFieldByName("ID", out id);
		tabData.GetFieldByName("TrainItem", out trainItem);
		tabData.GetFieldByName("Attr1", out attr1);
		tabData.GetFieldByName("Attr2", out attr2);
		tabData.GetFieldByName("AttrNum", out attrNum);
		tabData.GetFieldByName("Icon", out icon);
	}

	
}
