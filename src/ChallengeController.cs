/*
 * Builds and refreshes a grid of ChallengeCell rows from the challenge manager's quest list. A row
 * whose questIndex matches is reused, and otherwise the prefab is instantiated. It refreshes on
 * Start and whenever the client raises FinishedChallenge, and unsubscribes in OnDestroy. While
 * alive it also pumps Client.Instance.Update every frame.
 */
using System.Collections.Generic;

using UnityEngine;

public class ChallengeController : MonoBehaviour
{
    public GameObject m_ChallengePrefab;

    public GameObject m_PageCells;

    List<ChallengeCell> cells = new List<ChallengeCell>();

    // Use this for initialization
    void Start()
    {
        RefreshUI();
        Client.Instance.FinishedChallenge += RefreshUI;
    }

    void RefreshUI()
    {
        List<Challenge> list = Client.ChallengeMgr.GetChallengeQuestList();

        Vector3 questCellPos = Vector3.zero;
        int originX = -305;
        int originY = 180;
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            Challenge challenge = list[i];
            ChallengeCell cell = GetCell(challenge.questIndex);
            if (cell == null)
            {
                GameObject questCell = NGUITools.AddChild(m_PageCells, m_ChallengePrefab);
                cell = questCell.GetComponent<ChallengeCell>();
                cell.SetData(challenge.questTitle, challenge.questIndex, challenge.isFinished);
                UIDragObject drag_pan = questCell.GetComponent<UIDragObject>();
                // Dragging any row moves the whole page container rather than the single row.
                drag_pan.target = m_PageCells.transform;
                cells.Add(cell);
            }
            else
            {
                 cell.SetData(challenge.questTitle, challenge.questIndex, challenge.isFinished);
            }
            // Places rows in four columns 200 apart and rows 160 apart, by list position: for i =
            // 5, x = -305 + 1 * 200 = -105 and y = 180 - 1 * 160 = 20.
            questCellPos.x = originX + i % 4 * 200;
            questCellPos.y = originY - i / 4 * 160;
            cell.transform.localPosition = questCellPos;
        }
    }

    /// <summary>
    /// Matches the event's int signature; the finished task id is not needed because the whole list
    /// is re-read.
    /// </summary>
    void RefreshUI(int taskID)
    {
        RefreshUI();
    }

    ChallengeCell GetCell(int index)
    {
        foreach (ChallengeCell cell in cells)
        {
            if (cell.questIndex == index)
            {
                return cell;
            }
        }
        return null;
    }

    void OnDestroy()
    {
        Client.Instance.FinishedChallenge -= RefreshUI;
        cells.Clear();
    }

    void Update()
    {
        Client.Instance.Update();
    }
}
