using System;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;
using net_protocol;

/// <summary>
/// The role's wing: its level, shown wing and god feathers, its virtues (upgraded with feathers)
/// and the god light map where feathers are collected, as the server sends them. Virtue names,
/// icons and map places come from the wing virtue and wing heaven tables.
/// </summary>
public class WingManager
{
    public Action HideWing;
    public Action RefreshWingLight;
    public Action<St_Virtue, UpgreadeType> RefreshWingVirtueUI;
    public Action<St_WingMapLight, int> SelectWingLight;

    private St_Wing m_CurWing = new St_Wing();
    private St_WingLight m_CurWingLight = new St_WingLight();
    private List<St_Virtue> m_Virtues = new List<St_Virtue>();
    private int m_TurntoPage;
    private bool m_bOutFromBattle;

    public WingManager()
    {
    }

    public St_Wing CurWing
    {
        get { return m_CurWing; }
    }

    public St_WingLight CurWingLight
    {
        get { return m_CurWingLight; }
    }

    /// <summary>
    /// The wing's virtues as the wing data gave them, kept up to date by the upgrades.
    /// </summary>
    public List<St_Virtue> Virtues
    {
        get { return m_Virtues; }
    }

    /// <summary>
    /// The page (boss level) of the stage fought, to return to after the battle.
    /// </summary>
    public int TurntoPage
    {
        get { return m_TurntoPage; }
        set { m_TurntoPage = value; }
    }

    /// <summary>
    /// Set when a wing stage starts, so the wing screen is reopened after the battle.
    /// </summary>
    public bool bOutFromBattle
    {
        get { return m_bOutFromBattle; }
        set { m_bOutFromBattle = value; }
    }

    /// <summary>
    /// Puts a wing of the given level on the character; null when the level has no wing.
    /// </summary>
    public static WingController AddWing(GameObject target, int occupation, int level, bool bBattle)
    {
        if (target == null || level <= 0)
        {
            return null;
        }
        GameObject go = new GameObject("Wing");
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<SpriteAnimation>();
        WingController wing = go.AddComponent<WingController>();
        wing.SetData(target.transform, occupation, level, bBattle);
        return wing;
    }

    public static void DoHideWing()
    {
        if (Client.WingMgr.HideWing != null)
        {
            Client.WingMgr.HideWing();
        }
    }

    /// <summary>
    /// The wing data: kept, then the wing screen is shown (after a wing battle the hall is loaded
    /// first).
    /// </summary>
    public void EnterWingScene(S2CWingData data)
    {
        m_CurWing.Level = data.level;
        m_CurWing.GodFeatherNum = data.godFeatherNum;
        m_CurWing.RoleBody = data.roleBody;
        m_CurWing.RoleWeapon = data.roleWeapon;
        m_CurWing.DisPlayWing = data.displayWing;
        m_CurWing.bShow = data.displayWing > 0;

        m_Virtues.Clear();
        foreach (PBVirtue virtue in data.virtues)
        {
            m_Virtues.Add(SetVirtue(new St_Virtue(), virtue));
        }
        SetLights(data.lights, data.treble);

        if (Singleton<Client>.Instance.CurrentState != EClientState.E_CS_Hall)
        {
            Client.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
        }
        else
        {
            Client.DoUINodeShow("WingUI", true);
        }
    }

    public void QuitWingScene()
    {
        m_bOutFromBattle = false;
        m_TurntoPage = 0;
        Client.DoUINodeShow("WingUI", false);
    }

    /// <summary>
    /// Drops the screen's data (virtues and lights) when a wing stage starts; the wing itself stays
    /// for the battle.
    /// </summary>
    public void ClearData()
    {
        m_Virtues.Clear();
        m_CurWingLight = new St_WingLight();
    }

    /// <summary>
    /// The answer to an upgrade: the virtue's new state, the result and the feathers left.
    /// </summary>
    public void RefreshVirtueData(S2CUpgradeVirtue data)
    {
        m_CurWing.GodFeatherNum = data.godFeatherNum;
        St_Virtue virtue = FindVirtue(data.virtue.id);
        if (virtue == null)
        {
            virtue = new St_Virtue();
            m_Virtues.Add(virtue);
        }
        SetVirtue(virtue, data.virtue);
        RaiseVirtue(virtue, (UpgreadeType)data.result);
    }

    /// <summary>
    /// The bless of the virtue was used.
    /// </summary>
    public void RefreshVirtueData(int virtueId)
    {
        St_Virtue virtue = FindVirtue(virtueId);
        if (virtue != null)
        {
            virtue.bBless = false;
            RaiseVirtue(virtue, UpgreadeType.None);
        }
    }

    /// <summary>
    /// A collected light goes idle and its feathers are added.
    /// </summary>
    public void RefreshMapLightData(S2CCollectGodLight data)
    {
        m_CurWing.GodFeatherNum += data.addNum;
        m_CurWingLight.bTreble = data.treble;
        foreach (St_WingMapLight light in m_CurWingLight.WingLightList)
        {
            if (light.LightId == data.lightId)
            {
                light.State = WingMapLightState.Idle;
                if (SelectWingLight != null)
                {
                    SelectWingLight(light, data.addNum);
                }
                return;
            }
        }
    }

    public void RefreshMapLightList(S2CRefreshHeaven data)
    {
        SetLights(data.lights, data.treble);
        if (RefreshWingLight != null)
        {
            RefreshWingLight();
        }
    }

    private void SetLights(List<PBWingLight> lights, bool treble)
    {
        m_CurWingLight.bTreble = treble;
        m_CurWingLight.WingLightList.Clear();
        WDBData heaven = CDataMgr.WingHeaven;
        foreach (PBWingLight pb in lights)
        {
            St_WingMapLight light = new St_WingMapLight();
            light.LightId = pb.lightId;
            light.State = (WingMapLightState)pb.state;
            if (heaven != null)
            {
                light.OpenHellLevel = heaven.GetData<int>(pb.lightId, "OpenHellLevel");
                light.Type = (WingMapLightType)heaven.GetData<int>(pb.lightId, "Type");
                light.Pos = new Vector3(heaven.GetData<int>(pb.lightId, "PosX"), heaven.GetData<int>(pb.lightId, "PosY"), 0f);
            }
            m_CurWingLight.WingLightList.Add(light);
        }
    }

    private static St_Virtue SetVirtue(St_Virtue virtue, PBVirtue pb)
    {
        virtue.ID = pb.id;
        virtue.Level = pb.level;
        virtue.GodPoint = pb.godPoint;
        virtue.bBless = pb.bless;
        WDBData table = CDataMgr.WingVirtue;
        if (table != null)
        {
            virtue.Type = (VirtueType)table.GetData<int>(pb.id, "Type");
            virtue.ViName = table.GetData<string>(pb.id, "Name");
            virtue.SpName = table.GetData<string>(pb.id, "Icon");
            virtue.nameColor = table.GetData<string>(pb.id, "Color");
            virtue.Pos = new Vector3(table.GetData<int>(pb.id, "PosX"), table.GetData<int>(pb.id, "PosY"), 0f);
        }
        return virtue;
    }

    private St_Virtue FindVirtue(int virtueId)
    {
        foreach (St_Virtue virtue in m_Virtues)
        {
            if (virtue.ID == virtueId)
            {
                return virtue;
            }
        }
        return null;
    }

    private void RaiseVirtue(St_Virtue virtue, UpgreadeType type)
    {
        if (RefreshWingVirtueUI != null)
        {
            RefreshWingVirtueUI(virtue, type);
        }
    }
}
