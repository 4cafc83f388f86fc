/*
 * Runs the city scene: Awake loads the city map and subscribes to the client's city events, and
 * Start builds the local player, shows the other players unless hiding is on, sends the city-enter
 * message and calls the client's HandleEnterGameHall. Every shown player, the local one included,
 * lives in m_dPlayers keyed by role id, and the hide, quit and equipment handlers destroy, add or
 * rebuild entries there. GoToNpc stores a pending NPC that Update checks each frame, opening its
 * dialog once the local player is close enough or dropping it when the player stands still.
 */
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

/// <summary>
/// The city (hall) scene: the local player and the other players in town, kept in step with the
/// city messages (players shown or hidden, leaving, changing equipment), walking the local player
/// to an NPC to talk, and opening the battle map.
/// </summary>
public class CityControl : MonoBehaviour
{
    /// <summary>
    /// Reach for talking to an NPC, measured with AreaMath.getDis: GoToNpc skips the walk inside
    /// it, and Update ends the walk on entering it.
    /// </summary>
    private const float NPC_TALK_DISTANCE = 60f;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy only while it still points at this instance, so
    /// destroying an older city does not wipe a newer one's value.
    /// </summary>
    public static CityControl mSelf;

    public GameObject LeftBottom;
    public GameObject Players;
    public GameObject NamePrefab;
    public Camera UICamera;
    public Camera Camera2D;
    public GameObject BattleMap;
    public NpcDialog NpcDialog;
    /// <summary>
    /// Spawn point used when no position is saved: for the local player when Client.ClientPos is
    /// (0,0), for others when cityPosition is null.
    /// </summary>
    public Vector3 BirthPosition = new Vector3(480f, 150f, 0f);
    /// <summary>
    /// The city map loaded through LevelMgr; it gives the walkable range.
    /// </summary>
    public string MapName = "City";

    /// <summary>
    /// Every shown player by role id, the local one included; CreateLocalPlayer and OnCityEnter
    /// check the key first, so a shown role is not created twice.
    /// </summary>
    private Dictionary<long, ModelGameObject> m_dPlayers = new Dictionary<long, ModelGameObject>();
    private ModelGameObject m_LocalPlayer;
    private bool m_bAwake;
    /// <summary>
    /// NPC row id being walked to; zero means no walk is pending, and Update returns at once.
    /// </summary>
    private int m_iGoingToNpc;
    private Vector3 m_vNpcPosition;

    public static CityControl CityControlInstance()
    {
        return mSelf;
    }

    public static CityControl GetCitySceneControl()
    {
        return mSelf;
    }

    /// <summary>
    /// The player model of a Players table row.
    /// </summary>
    public static ModelPlayer CreatePlayerModel(int id)
    {
        if (id <= 0 || CDataMgr.Players == null)
        {
            return null;
        }
        WDBSheetLine line = CDataMgr.Players.GetData(id);
        if (line == null)
        {
            return null;
        }
        ModelPlayer model = new ModelPlayer();
        model.LoadConfig(CDataMgr.Players, line);
        return model;
    }

    /// <summary>
    /// Puts a player of a town-like scene (city, king battle) at position: its profession's figure
    /// wearing body and weapon art, walking with its city moves, named over its head. Only the
    /// local player reports its moves.
    /// </summary>
    public static ModelGameObject CreateCityPlayer(long roleId, int occupation, string body, string weapon, Vector3 position, bool local, GameObject parent)
    {
        // The profession is mapped to a Players row id through Client.GetPlayerByProfession; if
        // that row, its prefab name or the prefab under Resources/Prefab is missing, null comes
        // back and nothing is instantiated.
        ModelPlayer model = CreatePlayerModel(Client.GetPlayerByProfession(occupation));
        if (model == null || string.IsNullOrEmpty(model.Prefab))
        {
            return null;
        }
        GameObject prefab = Resources.Load("Prefab/" + model.Prefab) as GameObject;
        if (prefab == null)
        {
            return null;
        }
        GameObject clone = Object.Instantiate(prefab, position, prefab.transform.rotation) as GameObject;
        if (parent != null)
        {
            clone.transform.parent = parent.transform;
        }
        clone.transform.position = position;
        ModelGameObject player = new ModelGameObject();
        player.GObject = clone;
        player.Init(model, body, weapon, false);
        player.SessionId = roleId;
        player.SetTarget((int)UnitTarget.Friend);
        player.SetSendMsg(local);
        player.Valid = true;
        player.Working = true;
        if (player.CMove != null)
        {
            player.CMove.CheckRange = true;
        }
        if (player.CAction != null)
        {
            player.CAction.UpdateDepth();
        }
        return player;
    }

    /// <summary>
    /// The model name of an equipment item (0 for none gives null).
    /// </summary>
    public static string GetEquipArt(int equipId)
    {
        // The Model column is looked up on every call; a non-positive id, unloaded Equip table,
        // missing column or missing row gives null, which is passed on to CreateCityPlayer as is.
        int column;
        if (equipId <= 0 || CDataMgr.Equip == null || !CDataMgr.Equip.GetFieldByName("Model", out column))
        {
            return null;
        }
        WDBSheetLine line = CDataMgr.Equip.GetData(equipId);
        return line != null ? line.GetData<string>(column) : null;
    }

    /// <summary>
    /// Whether the city has woken up (its players can be shown).
    /// </summary>
    public bool IsAwake
    {
        get { return m_bAwake; }
    }

    public ModelGameObject LocalPlayer
    {
        get { return m_LocalPlayer; }
    }

    void Awake()
    {
        mSelf = this;
        m_bAwake = true;
        // Loading the map in Awake puts it ahead of Start, where the local player and its
        // CameraControl are made.
        LevelMgr.Load(MapName, null);
        Client client = Singleton<Client>.Instance;
        client.CityHideNetPlayer += OnHideNetPlayer;
        client.CityEnterNotify += OnCityEnter;
        client.CityQuit += OnCityQuit;
        client.CityEqip += OnCityEqip;
    }

    void Start()
    {
        CreateLocalPlayer();
        // Players the client already lists are shown now; any later CityEnterNotify runs
        // OnCityEnter again, which adds only roles not yet in m_dPlayers, so repeated calls create
        // no duplicates.
        if (Client.HideNetPlayer != HideNetPlayer.NET_PLAYER_HIDDEN_ON)
        {
            OnCityEnter();
        }
        CClientSendMessage.SendCityEnter();
        Singleton<Client>.Instance.HandleEnterGameHall();
    }

    void OnDestroy()
    {
        Client client = Singleton<Client>.Instance;
        client.CityHideNetPlayer -= OnHideNetPlayer;
        client.CityEnterNotify -= OnCityEnter;
        client.CityQuit -= OnCityQuit;
        client.CityEqip -= OnCityEqip;
        m_bAwake = false;
        if (mSelf == this)
        {
            mSelf = null;
        }
    }

    void Update()
    {
        if (m_iGoingToNpc <= 0 || m_LocalPlayer == null || m_LocalPlayer.GObject == null)
        {
            return;
        }
        if (AreaMath.getDis(m_LocalPlayer.GObject.transform.position, m_vNpcPosition) <= NPC_TALK_DISTANCE)
        {
            // The pending id is cleared before OpenNpc so the dialog opens only once, and the
            // player is stopped on the spot instead of finishing the path.
            int npcId = m_iGoingToNpc;
            m_iGoingToNpc = 0;
            m_LocalPlayer.CMove.Stand();
            OpenNpc(npcId);
        }
        else if (m_LocalPlayer.CAction != null && m_LocalPlayer.CAction.CurrStatus == EPlayerAction.E_STAND)
        {
            // Standing still while still out of reach means the walk stopped short, so the pending
            // NPC is dropped and no dialog opens.
            m_iGoingToNpc = 0;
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

    public void DestroyAllPlayer()
    {
        foreach (ModelGameObject player in m_dPlayers.Values)
        {
            player.DestroyAll();
        }
        m_dPlayers.Clear();
        m_LocalPlayer = null;
        m_iGoingToNpc = 0;
    }

    /// <summary>
    /// Walks the local player up to the NPC and opens its talk window there (at once when the NPC
    /// has no place in town).
    /// </summary>
    public void GoToNpc(int npcId)
    {
        WDBData npcs = CDataMgr.NPC;
        if (npcId <= 0 || npcs == null || npcs.GetData(npcId) == null)
        {
            return;
        }
        if (BattleMap != null)
        {
            BattleMap.SetActive(false);
        }
        m_vNpcPosition = new Vector3(npcs.GetData<float>(npcId, WDB_NpcField.Pos_X), npcs.GetData<float>(npcId, WDB_NpcField.Pos_Y), 0f);
        // With no local player or mover, or when already within NPC_TALK_DISTANCE, the dialog
        // opens at once and nothing is left pending.
        if (m_LocalPlayer == null || m_LocalPlayer.CMove == null
            || AreaMath.getDis(m_LocalPlayer.GObject.transform.position, m_vNpcPosition) <= NPC_TALK_DISTANCE)
        {
            OpenNpc(npcId);
            return;
        }
        m_iGoingToNpc = npcId;
        Point stop = new Point();
        stop.x = m_vNpcPosition.x;
        stop.y = m_vNpcPosition.y;
        m_LocalPlayer.CMove.BeginCityMove(stop);
    }

    /// <summary>
    /// Opens the battle map to pick a stage.
    /// </summary>
    public void GoToBattle()
    {
        // Clearing the pending NPC keeps Update from opening a dialog over the battle map.
        m_iGoingToNpc = 0;
        if (NpcDialog != null)
        {
            NpcDialog.gameObject.SetActive(false);
        }
        if (BattleMap != null)
        {
            BattleMap.SetActive(true);
        }
    }

    private void OpenNpc(int npcId)
    {
        if (NpcDialog != null)
        {
            NpcDialog.OnOpen(npcId);
        }
    }

    private void CreateLocalPlayer()
    {
        RoleAttr role = Client.ClientRole;
        if (role == null || m_dPlayers.ContainsKey(role.role_id))
        {
            return;
        }
        string body = null;
        string weapon = null;
        // Body and weapon art come from the items in the local equip bag; an empty slot or an item
        // without Const leaves null for that part.
        CItem bodyItem = Client.Inventory.GetEquipBag().LookItem(EquipSlot.BODY);
        if (bodyItem != null && bodyItem.Const != null)
        {
            body = bodyItem.Const.GetEquipModel();
        }
        CItem weaponItem = Client.Inventory.GetEquipBag().LookItem(EquipSlot.WEAPON);
        if (weaponItem != null && weaponItem.Const != null)
        {
            weapon = weaponItem.Const.GetEquipModel();
        }
        // A saved position of (0,0) counts as unset, so the player appears at BirthPosition,
        // (480,150) by default, while (0,5) is used as is.
        Vector3 position = Client.ClientPos.x != 0f || Client.ClientPos.y != 0f ? new Vector3(Client.ClientPos.x, Client.ClientPos.y, 0f) : BirthPosition;
        ModelGameObject player = CreateCityPlayer(role.role_id, role.occupation, body, weapon, position, true, Players);
        if (player == null)
        {
            return;
        }
        // Only the local player gets CityPlayerControl and a working CameraControl, so the camera
        // follows it alone; CCamera keeps the camera component.
        player.GObject.AddComponent<CityPlayerControl>();
        CameraControl camera = player.GObject.AddComponent<CameraControl>();
        camera.Working = true;
        player.CCamera = camera;
        player.CMove.Data.ParsePlayer(role);
        AddName(player, role.name, Color.yellow);
        m_LocalPlayer = player;
        m_dPlayers[role.role_id] = player;
    }

    /// <summary>
    /// Shows every other player of the city player list not shown yet.
    /// </summary>
    private void OnCityEnter()
    {
        if (Client.HideNetPlayer == HideNetPlayer.NET_PLAYER_HIDDEN_ON)
        {
            return;
        }
        foreach (PlayerAttr attr in Client.NetCityPlayerList)
        {
            if (attr != null && !m_dPlayers.ContainsKey(attr.role_id) && attr.role_id != Client.ClientRole.role_id)
            {
                CreateNetPlayer(attr);
            }
        }
    }

    private void CreateNetPlayer(PlayerAttr attr)
    {
        // Equipment ids become art names through GetEquipArt, and a missing city position falls
        // back to BirthPosition.
        Vector3 position = attr.cityPosition != null ? new Vector3(attr.cityPosition.x, attr.cityPosition.y, 0f) : BirthPosition;
        ModelGameObject player = CreateCityPlayer(attr.role_id, attr.occupation, GetEquipArt(attr.body), GetEquipArt(attr.weapon), position, false, Players);
        // A failed creation leaves the role out of m_dPlayers, so the next OnCityEnter tries that
        // player again.
        if (player != null)
        {
            player.CMove.Data.ParsePlayer(attr);
            AddName(player, attr.name, Color.white);
            m_dPlayers[attr.role_id] = player;
        }
    }

    private void OnHideNetPlayer(int flag)
    {
        if (flag == (int)NetPlayerType.NET_PLAYER_HIDDEN_ON)
        {
            // Ids are copied out first because OnCityQuit removes entries, and removing from
            // m_dPlayers while enumerating its Keys would throw.
            List<long> others = new List<long>();
            foreach (long roleId in m_dPlayers.Keys)
            {
                if (m_LocalPlayer == null || roleId != m_LocalPlayer.SessionId)
                {
                    others.Add(roleId);
                }
            }
            foreach (long roleId in others)
            {
                OnCityQuit(roleId);
            }
        }
        else
        {
            // Any other flag shows players again through OnCityEnter, which still checks
            // Client.HideNetPlayer itself.
            OnCityEnter();
        }
    }

    private void OnCityQuit(long roleId)
    {
        ModelGameObject player = GetGameObject(roleId);
        if (player != null && player != m_LocalPlayer)
        {
            if (player.CName != null)
            {
                player.CName.Visible = false;
            }
            player.DestroyAll();
            m_dPlayers.Remove(roleId);
        }
    }

    /// <summary>
    /// Another player changed equipment: shown again wearing it.
    /// </summary>
    private void OnCityEqip(long roleId, int body, int weapon)
    {
        ModelGameObject player = GetGameObject(roleId);
        if (player == null || player == m_LocalPlayer)
        {
            return;
        }
        PlayerAttr attr = Client.GetPlayer(roleId);
        if (attr != null)
        {
            // The model's current position is saved into the player's PlayerAttr, so the rebuilt
            // model appears where the old one stood rather than at an older spot.
            if (attr.cityPosition == null)
            {
                attr.cityPosition = new PBVector3();
            }
            attr.cityPosition.x = player.GObject.transform.position.x;
            attr.cityPosition.y = player.GObject.transform.position.y;
            // The old model is destroyed and removed before CreateNetPlayer writes the same key,
            // so no orphaned model stays in the scene.
            OnCityQuit(roleId);
            CreateNetPlayer(attr);
        }
    }

    /// <summary>
    /// Puts the name prefab over the player; where it also holds a DisplayRankAndVip, that shows the
    /// player's ranks, titles and VIP mark.
    /// </summary>
    private void AddName(ModelGameObject player, string name, Color color)
    {
        if (NamePrefab == null || LeftBottom == null)
        {
            return;
        }
        GameObject go = Object.Instantiate(NamePrefab, player.GObject.transform.position, player.GObject.transform.rotation) as GameObject;
        DisplayName label = go.GetComponent<DisplayName>();
        // A prefab without DisplayName is destroyed again, so no stray object remains.
        if (label == null)
        {
            Object.Destroy(go);
            return;
        }
        player.Name = name;
        label.SetCamera(UICamera, Camera2D);
        label.SetName(player, color, LeftBottom.transform);
        player.CName = label;
        DisplayRankAndVip rankAndVip = go.GetComponent<DisplayRankAndVip>();
        if (rankAndVip != null)
        {
            rankAndVip.SetCamera(UICamera, Camera2D);
            rankAndVip.SetPlayerData(player, color, LeftBottom.transform);
        }
    }
}
