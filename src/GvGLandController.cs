/*
 * Builds the island map. On enable it requests GvG page data and sets the manager's isOpenIsland
 * flag, unless that flag is already set. Start then needs both the player's kingdom and that flag
 * before it does anything more. When both are present, it loads the sea background and spawns one
 * island button per GvGLand row, marking the row whose id matches the player's kingdom.
 */
using UnityEngine;

public class GvGLandController : MonoBehaviour
{
    public GameObject m_IslandPrefab;
    public UITexture m_backGround;
    
    void OnDestroy()
    {
        if (m_backGround != null && m_backGround.material != null)
        {
            m_backGround.material.mainTexture = null;
            m_backGround.material = null;
            m_backGround = null;
        }
        if (m_IslandPrefab != null)
        {
            m_IslandPrefab = null;
        }
    }

    void BackGround()
    {
        // Checking for an existing material makes repeated calls do nothing once the background
        // has been assigned.
        if (m_backGround != null && m_backGround.material == null)
        {
            Shader shader = Shader.Find("Unlit/Transparent Colored");
            Material mat = new Material(shader);
            m_backGround.material = mat;
            m_backGround.material.mainTexture = Client.Instance.BundleManager.SyncLoadTex("UITexture/GVG/seaMap.jpg", false);
            m_backGround.depth = 1;
            m_backGround.transform.localScale = new Vector3(960, 640, 1);
        }
    }

    void OnEnable()
    {
        // The flag lives on the shared manager, so the request goes out once until other code
        // clears the flag, not once per enable.
        if (!Client.GVGMgr.isOpenIsland){
            CClientSendMessage.SendGetOpenGvgPageData();
            Client.GVGMgr.isOpenIsland = true;
        }
    }

    void Start()
    {
        if (Client.GVGMgr.m_MyKingDom == null)
        {
            return;
        }
        if (Client.GVGMgr.isOpenIsland)
        {
            BackGround();
            int count = CDataMgr.GvGLand.GetRecordCount();
            int myId = Client.GVGMgr.m_MyKingDom.id;
            for (int i = 0; i < count; i++)
            {
                WDBSheetLine dl = CDataMgr.GvGLand.GetDataByNumber(i);
                // Rows the table returns as null are skipped, so fewer islands than records can
                // appear.
                if (dl == null)
                    continue;
                int serverId = dl.GetData<int>(WDB_GvGLand.ID);
                float cenPosX = dl.GetData<int>(WDB_GvGLand.Pos_X);
                float cenPosY = dl.GetData<int>(WDB_GvGLand.Pos_Y);
                var go = NGUITools.AddChild(this.gameObject, m_IslandPrefab);
                go.name = "island_" + serverId;
                go.transform.localPosition = new Vector3(cenPosX, cenPosY, 0);
                GvGIslandBtn cll = go.GetComponent<GvGIslandBtn>();
                cll.SetData(dl, serverId == myId);
            }
        }
    }
}
