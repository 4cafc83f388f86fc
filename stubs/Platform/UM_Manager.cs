// Stand-in for the phone SDK's asset manager (UM_Manager). Without the SDK, a game object is loaded from
// Resources, made and handed to the callback; a name it cannot find is reported and gets no callback.
using System;
using UnityEngine;

public class UM_Manager
{
    private static UM_Manager s_Instance;

    public static UM_Manager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new UM_Manager();
            }
            return s_Instance;
        }
    }

    public void LoadGameObject(string name, Action<GameObject> callback)
    {
        GameObject prefab = Resources.Load(name, typeof(GameObject)) as GameObject;
        if (prefab == null)
        {
            Debug.LogWarning("UM_Manager: no game object " + name);
            return;
        }
        GameObject go = UnityEngine.Object.Instantiate(prefab);
        if (callback != null)
        {
            callback(go);
        }
    }
}
