/*
 * Shows the current gang's name, refreshes it on the client's battle-member-list event while
 * enabled, and on confirm sends the pending battle choices, clears them, requests fresh battle
 * info and hides itself.
 */
using UnityEngine;
using net_protocol;

public class GangListUI : MonoBehaviour
{
    public UILabel GangName;

    /// <summary>
    /// One request object is reused; OnConfirm empties its sets after sending so entries never
    /// carry over.
    /// </summary>
    private C2SKingJoinBattleSet joinBattleSet = new C2SKingJoinBattleSet();

    void OnEnable()
    {
        RefreshUI();
        Singleton<Client>.Instance.RefreshBattleMemberList += RefreshUI;
    }

    void OnDisable()
    {
        // Unsubscribing here keeps handlers from stacking across enable cycles.
        Singleton<Client>.Instance.RefreshBattleMemberList -= RefreshUI;
    }

    void RefreshUI()
    {
        GangName.text = Client.GVGMgr.CurGang.gang_name;
    }

    void OnConfirm()
    {
        foreach (PBKingBattleSet battleMember in Client.GVGMgr.JoinBattleList)
        {
            joinBattleSet.sets.Add(battleMember);
            Debug.Log("roleid=" + battleMember.roleId + "join=" + battleMember.isJoin + "admin=" + battleMember.isAdmin);
        }
        joinBattleSet.gangId = Client.GVGMgr.CurGang.gang_id;
        CClientSendMessage.SendKingJoinBattleSet(joinBattleSet);
        // Clearing the pending list prevents resending these choices later.
        Client.GVGMgr.JoinBattleList.Clear();
        joinBattleSet.sets.Clear();
        CClientSendMessage.SendKingJoinBattleInfo();
        OnClose();
    }

    void OnClose()
    {
        gameObject.SetActive(false);
    }
}
