/*
 * Handles the GvG town screen buttons: back loads GVGScene asynchronously with the E_CS_GVGScene
 * state, and help shows the HelpUI node and opens the rule text.
 */
using UnityEngine;
using net_protocol;

public class GvGTownMainUI : MonoBehaviour {
    void Start()
    {
        int recordCount = CDataMgr.GvgCity.GetRecordCount();
        for (int i = 0; i < recordCount; i++)
        {
            WDBSheetLine line = CDataMgr.GvgCity.GetDataByNumber(i);
            if (line != null)
            {
            }
        }
    }

    void OnBackMapBtn()
    {
        Singleton<Client>.Instance.AsyncLoadLevel("GVGScene", EClientState.E_CS_GVGScene);
    }

    void OnHelpBtn()
    {
        Client.DoUINodeShow("HelpUI", true);
        //开启帮助界面，读表
        string content = CDataMgr.GvgIntroduce.GetData<string>(3, 1);
        Client.DoOpenGiftInfo(GiftInfoTypes.PVPStrideRule, content);
    }
}
