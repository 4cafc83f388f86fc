/*
 * Plain data holders for the wing feature: the wing itself, its virtues, the maps with their
 * battles, and the collectable lights with their counters. They hold no logic. The UI controllers
 * read them, and some overwrite fields such as SelectTimes and BuyTimes in place.
 */
using UnityEngine;
using net_protocol;
using System.Collections.Generic;

public class St_Wing
{
    public int Level;
    public int GodFeatherNum;

    public int RoleBody;
    public int RoleWeapon;
    public int DisPlayWing;
    public bool bShow = true;
}

public class St_Virtue
{
    public int ID;
    public int Level;
    public VirtueType Type;
    public bool bBless;
    /// <summary>
    /// Progress toward the level maximum, which drives the success rate and the slider.
    /// </summary>
    public int GodPoint;

    public string ViName = string.Empty;
    public string SpName = string.Empty;
    /// <summary>
    /// The hex colour used in the name's colour tag, white by default.
    /// </summary>
    public string nameColor = "ffffff";
    public Vector3 Pos = Vector3.zero;
}

public class St_WingMap
{
    public int MapId;
    public WingMapType state;
    public string Name = string.Empty;
    public List<St_WingMapBatt> MapBattList = new List<St_WingMapBatt>();
}

public class St_WingMapBatt
{
    public int BattId;
    public string Name;
    public int HellLevel;
    public bool bBoos;
    public string SpName;
    public int SceneId;
    public string Introduce;
    public WingMapBattState State;
    public Vector3 Pos = Vector3.zero;
    public Vector3 Scale = Vector3.one;
    public List<int> PreBattList = new List<int>();
}

public class St_WingLight
{
    public bool bTreble;
    public int SelectTimes;
    public int BuyTimes;
    /// <summary>
    /// Lights in the Idle state get no marker on the map.
    /// </summary>
    public List<St_WingMapLight> WingLightList = new List<St_WingMapLight>();
}

public class St_WingMapLight
{
    public int LightId;
    public int OpenHellLevel;
    public WingMapLightState State;
    public WingMapLightType Type;
    public Vector3 Pos = Vector3.zero;
}
