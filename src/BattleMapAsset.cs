using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stages of one battle map, read from the data bundle (Data/BattleMap/Battle{id}).
/// </summary>
public class BattleMapAsset : ScriptableObject
{
    public List<SceneData> m_Data = new List<SceneData>();

    /// <summary>
    /// The stage of this scene, or null.
    /// </summary>
    public SceneData GetData(int sceneId)
    {
        foreach (SceneData data in m_Data)
        {
            if (data.sceneId == sceneId)
                return data;
        }
        return null;
    }
}
