/*
 * Draws the ranking-battle final bracket from the shared PvS rank nodes and keeps it in step with
 * the manager's ranking snapshot. Start builds one UI object per node whose match value is 2, and
 * each refresh fills labels, shows paths and flags for the current round and redraws the
 * countdown. OnEnable and OnDisable pair the event subscriptions, and Update decrements the shared
 * countdown once per second while bShowTime is set.
 */
using net_protocol;
using System.Collections.Generic;
using UnityEngine;

public class PvsFinalBattleUIController : MonoBehaviour {

    private struct St_Node
    {
        public St_PvsRankNode st_Node;
        public GameObject go;
    }

    public GameObject PageContent;
    private List<St_Node> mNodes = new List<St_Node>();

    private bool bShowTime;
    private float mDelta;

    public UILabel Lbl_Tishi;
    public UILabel Lbl_Time;
    public UIImageButton BeginBtn;

    public GameObject Support;

    private void OnBeginBtn()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDWAR_RANKINGGAME_READY);
    }

    private void OnDestroy()
    {
        if (mNodes != null)
        {
            mNodes.Clear();
            mNodes = null;
        }
    }

    private void Start()
    {
        CreatePage();
    }

    /// <summary>
    /// Unity runs OnEnable before Start on first activation, so this RefreshUI sees an empty
    /// mNodes; CreatePage refreshes again once the nodes exist.
    /// </summary>
    private void OnEnable()
    {
        Singleton<Client>.Instance.PvsRankOrderChange += OnPvsRankOrderChange;
        Client.PvStrideMgr.PvsSupportList += OnPvsSupportList;
        bShowTime = false;
        Support.SetActive(false);
        RefreshUI();
    }

    /// <summary>
    /// Unsubscribing keeps the client and manager events from calling into a disabled or destroyed
    /// controller.
    /// </summary>
    private void OnDisable()
    {
        Singleton<Client>.Instance.PvsRankOrderChange -= OnPvsRankOrderChange;
        Client.PvStrideMgr.PvsSupportList -= OnPvsSupportList;
        bShowTime = false;
    }

    private void OnPvsRankOrderChange()
    {
        bShowTime = false;
        RefreshUI();
    }

    /// <summary>
    /// Frame nodes get Id renumbered 1, 2, 3 in list order on the manager's shared nodes, and
    /// RefreshRoleLbl matches these ids to ranking_game_group. A Kind outside 1 to 3 is stored with
    /// a null object that refreshes skip by Kind.
    /// </summary>
    private void CreatePage()
    {
        int count = 0;
        for (int i = 0; i < Client.PvStrideMgr.PvsRankNodeList.Count; i++)
        {
            St_PvsRankNode node = Client.PvStrideMgr.PvsRankNodeList[i] as St_PvsRankNode;

            if (node.batTp != 2)
                continue;

            GameObject go = null;
            if (node.Kind == 1)
            {
                go = Client.PvStrideMgr.AddKuangNode(node, PageContent);
                UIDragXPage dragPageScript = go.GetComponent<UIDragXPage>();
                if (dragPageScript != null)
                {
                    Destroy(dragPageScript);
                }
                count++;
                node.Id = count;
            }
            if (node.Kind == 2)
            {
                go = Client.PvStrideMgr.AddPathNode(node,PageContent);
            }
            if (node.Kind == 3)
            {
                go = Client.PvStrideMgr.AddFalgNode(node, PageContent);
            }

            St_Node temp;
            temp = new St_Node();
            temp.st_Node = node;
            temp.go = go;
            mNodes.Add(temp);
        }

        RefreshUI();
    }

    private void RefreshUI()
    {
        if (Client.PvStrideMgr.Pvs_RankBattleData == null)
        {
            return;
        }

        RefreshRoleLbl();
        RefreshPathLine();
        RefreshFlagState();
        RefreshTimeLbl();
    }

    /// <summary>
    /// The first entry whose group equals the frame's Id and whose order is at least 4 fills the
    /// label; role ids compared with player_attr and oppo_attr mark self and opponent, and a click
    /// raises DoPvsRoleAttrUIOpen.
    /// </summary>
    private void RefreshRoleLbl()
    {
        for (int index = 0; index < mNodes.Count; index++)
        {
            if (mNodes[index].st_Node.Kind == 1)
            {
                for (int i = 0; i < Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr.Count; i++)
                {
                    if (Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].ranking_game_group == mNodes[index].st_Node.Id 
                        && Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].ranking_game_order >= 4)
                    {
                        PvsRoleLblInfoCell lblScript = mNodes[index].go.GetComponent<PvsRoleLblInfoCell>();
                        if (lblScript != null)
                        {
                            bool bselect = false;
                            bool boppo = false;
                            if (Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].playerAttr.role_id == Client.PvStrideMgr.Pvs_RankBattleData.player_attr.role_id)
                            {
                                bselect = true;
                            }
                            if (Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].playerAttr.role_id == Client.PvStrideMgr.Pvs_RankBattleData.oppo_attr.role_id)
                            {
                                boppo = true;
                            }

                            string severname = Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].playerAttr.server_name;
                            string playername = Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].playerAttr.name;
                            // Square brackets in the name become angle brackets before display.
                            playername = playername.Replace('[', '<');
                            playername = playername.Replace(']', '>');

                            lblScript.SetData(mNodes[index].st_Node.Pos, 1, mNodes[index].st_Node.Id, severname, playername, bselect, boppo,
                                Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].playerAttr,
                                delegate(Vector3 lblPos, int _group, int _pos, PlayerAttr _attr)
                                {
                                    PvStrideManager.DoPvsRoleAttrUIOpen(_attr);
                                }
                                );                          
                        }
                        break;
                    }
                }                
            }
        }
    }

    /// <summary>
    /// Paths up to the current round are shown and highlighted only if a related id is a live group
    /// from final mode, where the argument 1 is ignored: live {1, 3} with Relates [2, 3]
    /// highlights.
    /// </summary>
    private void RefreshPathLine()
    {
        for (int index = 0; index < mNodes.Count; index++)
        {
            if (mNodes[index].st_Node.Kind == 2)
            {
                if (mNodes[index].st_Node.RankOrder <= (int)Client.PvStrideMgr.CurPvsRankBattOrder)
                {
                    mNodes[index].go.SetActive(true);
                    PvsRankBattPath bathScript = mNodes[index].go.GetComponent<PvsRankBattPath>();
                    if (bathScript != null)
                    {
                        bathScript.SetActive(false);
                        HashSet<int> tempData = Client.PvStrideMgr.GetCurOrderRankbattRoles(1,true);
                        if (tempData != null)
                        {
                            for (int i = 0; i < mNodes[index].st_Node.Relates.Count;i++)
                            {
                                if (tempData.Contains(mNodes[index].st_Node.Relates[i]))
                                {
                                    bathScript.SetActive(true);
                                    break;
                                }
                            }                          
                        }
                    }
                }
                else
                {
                    mNodes[index].go.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Unlike paths, flags show only for the exact current round.
    /// </summary>
    private void RefreshFlagState()
    {
        for (int index = 0; index < mNodes.Count; index++)
        {
            if (mNodes[index].st_Node.Kind == 3)
            {
                if (mNodes[index].st_Node.RankOrder == (int)Client.PvStrideMgr.CurPvsRankBattOrder)
                {
                    mNodes[index].go.SetActive(true);
                } 
                else
                {
                    mNodes[index].go.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The button and hint appear only if the local role is listed; with a null list they keep
    /// their last state.
    /// </summary>
    private void RefreshTimeLbl()
    {
        if (Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr != null)
        {
            BeginBtn.gameObject.SetActive(false);
            Lbl_Tishi.gameObject.SetActive(false);
            for (int i = 0; i < Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr.Count; i++)
            {
                if (Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].playerAttr.role_id == Client.ClientRole.role_id)
                {
                    BeginBtn.gameObject.SetActive(true);
                    Lbl_Tishi.gameObject.SetActive(true);
                }
            }
        }
        SetTimeLbl();
        bShowTime = true;
    }

    /// <summary>
    /// Negatives are clamped in the shared field; hours do not wrap, so 3725 shows 01:02:05.
    /// </summary>
    private void SetTimeLbl()
    {
        if (Client.PvStrideMgr.pvsRankTimeCount < 0)
        {
            Client.PvStrideMgr.pvsRankTimeCount = 0;
        }
        int timecount = Client.PvStrideMgr.pvsRankTimeCount;

        int hour = timecount / 3600;
        int min  = (timecount / 60) % 60;
        int sec  = timecount % 60;
        string timestr = string.Format("{0:d2}:{1:d2}:{2:d2}", hour, min, sec);
        Lbl_Time.text = timestr;
    }

    void Update()
    {
        if (bShowTime)
        {
            mDelta += Time.smoothDeltaTime;
            UpdateTimeLbl();
        }
    }

    /// <summary>
    /// Shows the count, then decrements it, so 00:00:00 appears before the count reaches -1 and the
    /// next tick stops the timer; resetting mDelta to zero drops any excess.
    /// </summary>
    private void UpdateTimeLbl()
    {
        if (mDelta >= 1f)
        {
            if (Client.PvStrideMgr.pvsRankTimeCount < 0)
            {
                bShowTime = false;
                return;
            }

            int timecount = Client.PvStrideMgr.pvsRankTimeCount;

            int hour = timecount / 3600;
            int min = (timecount / 60) % 60;
            int sec = timecount % 60;
            string timestr = string.Format("{0:d2}:{1:d2}:{2:d2}", hour, min, sec);
            Lbl_Time.text = timestr;
            Client.PvStrideMgr.pvsRankTimeCount--;
            mDelta = 0f;
        }
    }

    private void OnHonorBtn()
    {
        Client.DoUINodeShow("ShopUI", true);    
        Client.DoOpenShop(12);
    }

    private void OnRuleBtn()
    {
        Client.DoUINodeShow("RuleUI", true);         
        var text = CDataMgr.PVIntroduce.GetData<string>(1, 1);
        Client.DoOpenGiftInfo(GiftInfoTypes.PVPStrideRule, text);
    }

    private void OnSupportBtn()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_WORLDWAR_SUPPORT_INFO);
    }

    /// <summary>
    /// The first PvsSupportUI under Support, inactive children included, gets the data; with none
    /// the indexing throws.
    /// </summary>
    private void OnPvsSupportList(net_protocol.PBSupportData data)
    {
        Support.SetActive(true);
        PvsSupportUI supportScript= Support.GetComponentsInChildren<PvsSupportUI>(true)[0];
        if (supportScript != null)
        {
            supportScript.SetData(data);
        }
    }
}
