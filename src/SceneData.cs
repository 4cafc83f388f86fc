using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One stage on a battle map: the scene id, where its flag stands and the path points leading to
/// it (map coordinates, origin at the top left).
/// </summary>
[Serializable]
public class SceneData
{
    public int sceneId;
    public Vector2 flag;
    public List<Vector2> path = new List<Vector2>();
}
