/*
 * Holds one ModelGameObject per role id for the king battle town. Awake records the instance,
 * loads the map and subscribes to the client's enter and exit events. Start runs the enter handler
 * once, so players already listed are shown. Enter creates only role ids not yet in the
 * dictionary, and exit destroys and removes one. The local role also gets the camera and a yellow
 * name label. OnDestroy unsubscribes and destroys every player.
 */
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// The king battle's town scene ("GVGBattle"): the players of both sides walking the city, kept in
/// step with players coming and leaving. The local player's walks are reported as king battle
/// moves.
/// </summary>
public class GVGBattleControl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy only while it still points at this instance, so an
    /// older instance being destroyed cannot clear a newer one.
    /// </summary>
    private static GVGBattleControl m_Self;

    public GameObject Players;
    public GameObject LeftBottom;
    public GameObject NamePrefab;
    public Camera UICamera;
    public Camera Camera2D;
    /// <summary>
    /// The battle map loaded through LevelMgr; it gives the walkable range.
    /// </summary>
    public string MapName = "GVGBattle";

    private Dictionary<long, ModelGameObject> m_dPlayers = new Dictionary<long, ModelGameObject>();
    /// <summary>
    /// Stays null until the local role is created, and becomes null again when it exits.
    /// </summary>
    private ModelGameObject m_LocalPlayer;

    public static GVGBattleControl GetGvGBattleControl()
    {
        return m_Self;
    }

    public ModelGameObject LocalPlayer
    {
        get { return m_LocalPlayer; }
    }

    void Awake()
    {
        m_Self = this;
        LevelMgr.Load(MapName, null);
        Singleton<Client>.Instance.KingPlayerEnter += OnPlayerEnter;
        Singleton<Client>.Instance.KingPlayerExit += OnPlayerExit;
    }

    void Start()
    {
        // The enter handler takes no arguments and skips role ids already shown, so it also serves
        // as the first full pass over the participants.
        OnPlayerEnter();
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.KingPlayerEnter -= OnPlayerEnter;
        Singleton<Client>.Instance.KingPlayerExit -= OnPlayerExit;
        foreach (ModelGameObject player in m_dPlayers.Values)
        {
            player.DestroyAll();
        }
        m_dPlayers.Clear();
        m_LocalPlayer = null;
        if (m_Self == this)
        {
            m_Self = null;
        }
    }

    public ModelGameObject GetGameObject(long roleId)
    {
        ModelGameObject player;
        if (m_dPlayers.TryGetValue(roleId, out player))
        {
            return player;
        }
        return null;
    }

    /// <summary>
    /// Shows every player of both sides not shown yet.
    /// </summary>
    private void OnPlayerEnter()
    {
        List<KingBattleParticipants> sides = Client.KingMgr.KingBattleParticipants;
        if (sides == null)
        {
            // Nothing is shown until the participant lists exist; a later enter event fills them
            // in.
            return;
        }
        foreach (KingBattleParticipants side in sides)
        {
            foreach (PBUnionPlayer unionPlayer in side.players)
            {
                // A null entry or an entry without player attributes is skipped.
                PlayerAttr attr = unionPlayer != null ? unionPlayer.player : null;
                // The role id check means repeated enter events never create a player twice.
                if (attr != null && !m_dPlayers.ContainsKey(attr.role_id))
                {
                    CreatePlayer(attr);
                }
            }
        }
    }

    private void OnPlayerExit(long roleId)
    {
        ModelGameObject player = GetGameObject(roleId);
        if (player != null)
        {
            player.DestroyAll();
            m_dPlayers.Remove(roleId);
            if (player == m_LocalPlayer)
            {
                m_LocalPlayer = null;
            }
        }
    }

    private void CreatePlayer(PlayerAttr attr)
    {
        bool local = attr.role_id == Client.ClientRole.role_id;
        Vector3 position = Vector3.zero;
        // The city position takes priority; without one, the local role starts at Client.ClientPos
        // and any other player at the origin.
        if (attr.cityPosition != null)
        {
            position = new Vector3(attr.cityPosition.x, attr.cityPosition.y, 0f);
        }
        else if (local)
        {
            position = Client.ClientPos;
        }
        ModelGameObject player = CityControl.CreateCityPlayer(attr.role_id, attr.occupation, CityControl.GetEquipArt(attr.body),
            CityControl.GetEquipArt(attr.weapon), position, local, Players);
        if (player == null)
        {
            // A player that fails to be created is not recorded, so the next enter pass tries
            // again.
            return;
        }
        player.Name = attr.name;
        if (local)
        {
            CameraControl camera = player.GObject.AddComponent<CameraControl>();
            camera.Working = true;
            player.CCamera = camera;
            m_LocalPlayer = player;
        }
        // The name label is optional; without the prefab or the anchor, the player has no label.
        if (NamePrefab != null && LeftBottom != null)
        {
            GameObject go = Object.Instantiate(NamePrefab, position, Quaternion.identity) as GameObject;
            DisplayName label = go.GetComponent<DisplayName>();
            if (label != null)
            {
                label.SetCamera(UICamera, Camera2D);
                label.SetName(player, local ? Color.yellow : Color.white, LeftBottom.transform);
                player.CName = label;
            }
        }
        // The player is recorded only after its camera and label are set up.
        m_dPlayers[attr.role_id] = player;
    }
}
