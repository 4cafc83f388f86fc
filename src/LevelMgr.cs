using UnityEngine;

/// <summary>
/// Loads a battle or city map and keeps its move range and depth range for every fighter. A map is a
/// prefab (given, or Resources "Map/" + name) holding a MoveRange and a NearRange; when neither it
/// nor the scene has one, the range of the 2D camera's screen is used.
/// </summary>
public class LevelMgr
{
    public static MoveRange gMoveRange;
    public static NearRange gNearRange;

    private static GameObject m_Map;

    public static void Load(string mapName, GameObject mapPrefab)
    {
        if (mapPrefab == null && !string.IsNullOrEmpty(mapName))
        {
            mapPrefab = Resources.Load("Map/" + mapName) as GameObject;
        }
        if (m_Map != null)
        {
            Object.DestroyImmediate(m_Map);
            m_Map = null;
        }
        if (mapPrefab != null)
        {
            m_Map = Object.Instantiate(mapPrefab, mapPrefab.transform.position, mapPrefab.transform.rotation) as GameObject;
            if (m_Map != null)
            {
                m_Map.name = mapPrefab.name;
            }
        }
        else
        {
            m_Map = new GameObject(string.IsNullOrEmpty(mapName) ? "Map" : mapName);
        }
        gMoveRange = m_Map.GetComponentInChildren<MoveRange>();
        gNearRange = m_Map.GetComponentInChildren<NearRange>();
        if (gMoveRange == null)
        {
            gMoveRange = Object.FindObjectOfType(typeof(MoveRange)) as MoveRange;
        }
        if (gNearRange == null)
        {
            gNearRange = Object.FindObjectOfType(typeof(NearRange)) as NearRange;
        }
        if (gMoveRange == null)
        {
            gMoveRange = m_Map.AddComponent<MoveRange>();
            GameObject camera = GameObject.Find("Camera2D");
            EasyMotion2D.Camera2D camera2D = camera != null ? camera.GetComponent<EasyMotion2D.Camera2D>() : null;
            if (camera2D != null)
            {
                gMoveRange.right = (int)camera2D.screenWidth;
                gMoveRange.top = (int)(camera2D.screenHeight / 2f);
            }
        }
        if (gNearRange == null)
        {
            GameObject near = new GameObject("Near");
            near.transform.parent = m_Map.transform;
            gNearRange = near.AddComponent<NearRange>();
        }
    }
}
