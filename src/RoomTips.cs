/*
 * Clicking a room shows a tooltip built from that room's treasure table row, which the store house
 * manager looks up for the current mode; the tooltip text is a small XML document of label nodes.
 */
using UnityEngine;

public class RoomTips : MonoBehaviour {
    public int m_RoomID;

	// Use this for initialization
	void Start () {
	
	}

    void OnClick()
    {
        WDBSheetLine line = Client.StoreHouseMgr.GetTreasureLine(m_RoomID);
        // Rooms with no table row show nothing.
        if (line != null)
        {
            // The description comes first at font size 24, then the type name at 20.
            string info = MakeXMLLable(Color.white, 24, line.GetData<string>(WDB_TreasureField.miaoshu));
            info += MakeXMLLable(Color.white, 20, line.GetData<string>(WDB_TreasureField.Typename));
            Client.DoLoginAwardToolTips(MakeXMLLast(info), this.gameObject.transform.position);
        }
    }

    string MakeXMLLable(Color color, int fontSize, string content, int Separator = 0, int Compose = 0)
    {
        // Color parts are written with the default two decimals of the f format, so white gives
        // r="1.00".
        return string.Format("<Lable font=\"{0:d}\" content=\"{1}\" r=\"{2:f}\" g=\"{3:f}\" b=\"{4:f}\" a=\"{5:f}\" Separator=\"{6:d}\"  Compose=\"{7:d}\" />\n",
            fontSize, content, color.r, color.g, color.b, color.a, Separator, Compose);
    }

    string MakeXMLLast(string nodes)
    {
        return string.Format("<root>\n{0}</root>\n", nodes);
    }
}
