/*
 * Drives the roulette screen: server events fill the grids, score and free-play text, and a buy
 * reply moves a light around the ring. Awake subscribes six Client events and requests the
 * roulette and award data, and OnDestroy unsubscribes them. StartRoulette sends a buy and locks
 * the button. BeginMove builds a path of grids and MoveGrid steps the light along it in a
 * coroutine. The end grid's scale tween then calls Client.DoRouletteResult, and
 * DisplayResultAward, the RouletteResult handler, unlocks the button once m_threadNumber is back
 * to zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

public class RouletteController : MonoBehaviour
{
    public enum PathDirection
    {
        PD_ClockWise,       // 顺时针
        PD_CounterClockWise, // 逆时针
    }

    public delegate void BeiginCallBack();
    public delegate void FinishCallBack();

	public UILabel               m_myScore;
    public RouletteItemController[] m_grids;
    public GameObject            m_BeginButton;
    public GameObject            m_awardLog;

    /// <summary>
    /// False between a buy request and its result, so repeated presses send no extra buys.
    /// </summary>
    private bool                 CanPressBeginBtn;
    /// <summary>
    /// Counts light animations still running in the current turn; reset to 0 on each buy.
    /// </summary>
    private int                  m_threadNumber;
    public UILabel               m_gridTips;
    public UILabel               m_freeTips;
    private int                  maxFreeCount;
    private int                  maxPlayCount;
    private int                  m_cost;
    public GameObject            m_awards;

    void Awake()
    {
        Singleton<Client>.Instance.BeginRoulette += new Client.OnBeginRoulette(BeginMove);
        Singleton<Client>.Instance.ShowRouletteItem += new Client.OnShowRouletteItem(RefreshUI);
        Singleton<Client>.Instance.UpdateRouletteScore += new Client.OnUpdateRouletteScore(UpdateScoreText);
        Singleton<Client>.Instance.RouletteAwardMessage += new Client.OnRouletteAwardMessage(DisplayAwardText);
        Singleton<Client>.Instance.RouletteResult += new Client.OnRouletteResult(DisplayResultAward);
        Singleton<Client>.Instance.DayCountUpdate += new Client.OnDayCountUpdate(FreeNumberUpdate);
        CClientSendMessage.SendRouletteShow();
        CClientSendMessage.SendRouletteAwardShow();
    }

    void OnDestroy()
    {
        // A new delegate with the same target and method compares equal, so -= removes the one
        // added in Awake.
        Singleton<Client>.Instance.BeginRoulette -= new Client.OnBeginRoulette(BeginMove);
        Singleton<Client>.Instance.ShowRouletteItem -= new Client.OnShowRouletteItem(RefreshUI);
        Singleton<Client>.Instance.UpdateRouletteScore -= new Client.OnUpdateRouletteScore(UpdateScoreText);
        Singleton<Client>.Instance.RouletteAwardMessage -= new Client.OnRouletteAwardMessage(DisplayAwardText);
        Singleton<Client>.Instance.RouletteResult -= new Client.OnRouletteResult(DisplayResultAward);
        Singleton<Client>.Instance.DayCountUpdate -= new Client.OnDayCountUpdate(FreeNumberUpdate);
    }

    void OnEnable()
    {
        m_myScore.text = string.Empty;
        m_freeTips.text = string.Empty;
        m_gridTips.text = string.Empty;
        m_awards.SetActive(false);
        m_awardLog.SetActive(false);
    }

    void RefreshUI(int pos, int freeCount, int cost, int playCount, List<S2CRoulette> list)
    {
        // Data is ignored unless it holds exactly one entry per grid.
        if (list.Count != m_grids.Length)
        {
            return;
        }
        foreach (S2CRoulette item in list)
        {
            // Positions are 1-based; entries outside 1..grid count are skipped.
            if (item.pos > 0 && item.pos <= m_grids.Length)
            {
                m_grids[item.pos - 1].SetData(item.itemId, item.name, item.des, item.type, item.pos);
            }
        }
        // pos is the current 1-based light position, e.g. pos 1 lights m_grids[0].
        m_grids[pos - 1].LightOn();
        m_grids[pos - 1].StopGrid();
        UpdateScoreText();
        this.maxFreeCount = freeCount;
        this.maxPlayCount = playCount;
        this.m_cost = cost;
        RefreshFreePlay();
        // Receiving the grid data unlocks the start button.
        CanPressBeginBtn = true;
    }

    void RefreshFreePlay()
    {
        int count = Client.QueryDayCountByType(DayCountEnum.DC_ROULETTE_FREE_PLAY);
        // E.g. 3 free plays with 1 used shows 2/3.
        if (count < maxFreeCount)
            m_freeTips.text = string.Format("{0} {1:d}/{2:d}", CDataMgr.GetText(EClientText.E_CT_3201), maxFreeCount - count, maxFreeCount);
        else
        {
            // Once free plays are used up, the text shows the cost and remaining paid plays
            // instead.
            int playCount = Client.QueryDayCountByType(DayCountEnum.DC_ROULEETE_PLAY_COUNT);
            m_freeTips.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3243), m_cost, maxPlayCount - playCount, maxPlayCount);
        }
            
    }

    void DisplayAwardText(string tips)
    {
        m_gridTips.text = tips;
    }

    void UpdateScoreText()
    {
        m_myScore.text = string.Format("{0} {1:d}", CDataMgr.GetText(EClientText.E_CT_7207), Client.RouletteMgr.MyScore);
    }

    void StartRoulette()
    {
        if (CanPressBeginBtn)
        {
            // reset for new turn!
            m_threadNumber = 0;
            CClientSendMessage.SendRouletteBuy();
            CanPressBeginBtn = false;
        }
    }

    void BeginMove(int posStart, int posEnd, int direction, List<PBAward> list)
    {
        string m_result = BuildAwardStr(list);
        // The light leaves the start grid before the path begins.
        m_grids[posStart - 1].LightOff();
        m_threadNumber++;
        List<RouletteItemController> path = CalculatePath(posStart, posEnd, direction);
        StartCoroutine(MoveGrid(path, direction, delegate
        {
            // The closure keeps posEnd and the award text so the end grid can show them after the
            // walk finishes.
            m_grids[posEnd - 1].DisplayScale(direction, m_result);
        }));
    }

    IEnumerator MoveGrid(List<RouletteItemController> posList, int direction, FinishCallBack fcb)
    {
        // Counter-clockwise runs wait half a second before moving.
        if (direction == (int)PathDirection.PD_CounterClockWise)
            yield return new WaitForSeconds(0.5f);
        int max = posList.Count;
        RouletteItemController before = null;

        for (int i = 0; i < max; i++)
        {
            if (before != null)
                before.LightOff();
            before = posList[i];
            before.LightOn();
            // Steps slow down at both ends: with 40 steps, step 0 waits 0.3 s, middle steps 0.05
            // s, step 31 0.05 s and step 39 waits (39+10-40)*0.05 = 0.45 s.
            float m_time = 0.05f;
            if (i < 6)
                m_time = (6 - i) * 0.05f;
            if (i > max - 10)
                m_time = (i + 10 - max) * 0.05f;
            yield return new WaitForSeconds(m_time);
        }
        fcb();
    }

    private string BuildAwardStr(List<PBAward> list)
    {
        string text = string.Empty;
        // The header text is added only when there is at least one award.
        if (list.Count > 0)
            text = CDataMgr.GetText(EClientText.E_CT_7035);
        foreach (PBAward award in list)
        {
            switch(award.type)
            {
                case (int)AwardType.AT_Item:
                    // For items, param1 is the item ID and param2 the count.
                    string itemName = CDataMgr.Item.GetData<string>((int)award.param1, CItemTableField.ItemName);
                    text += string.Format(" {0} x{1:d}", itemName, award.param2);
                    break;
                case (int)AwardType.AT_RouletteScore:
                    // Roulette score goes on a new line with its amount in param1; other award
                    // types add nothing.
                    text += string.Format("\n {0} x{1:d}", CDataMgr.GetText(EClientText.E_CT_3161), (int)award.param1);
                    break;
            }
        }
        return text;
    }

    private void DisplayResultAward(int gridID, int direction, string result)
    {
        m_gridTips.text = string.Empty;
        // A counter-clockwise result turns the end grid's light off; a clockwise one leaves it lit
        // and posts its type message via StopGrid.
        if (direction == (int)PathDirection.PD_CounterClockWise)
            m_grids[gridID - 1].LightOff();
        else
        {
            m_grids[gridID - 1].LightOn();
            m_grids[gridID - 1].StopGrid();
        }
        m_threadNumber--;
        // The button unlocks only once every running animation has reported back.
        if (m_threadNumber == 0)
            CanPressBeginBtn = true;
        if (!string.IsNullOrEmpty(result))
            TextTip.Add("Prefab/UI/TextTip", m_BeginButton, result, Color.green, Vector3.zero);
    }

    /// <summary>
    /// Clockwise with 12 grids, start 5 and end 9 gives IDs 6..12, two full passes 1..12, then 1..8
    /// and finally 9, which is 40 steps. Counter-clockwise gives 4..1, two passes 12..1, then
    /// 12..10 and 9. The parts follow array order, so m_grids must be sorted by m_gridID for the
    /// path to be contiguous.
    /// </summary>
    List<RouletteItemController> CalculatePath(int start, int end, int direct)
    {
        List<RouletteItemController> list = new List<RouletteItemController>();
        bool reversed = direct == (int)PathDirection.PD_CounterClockWise;
        list.AddRange(PartsArrayToList(reversed, start, reversed));
        list.AddRange(ArrayToList(direct));
        list.AddRange(ArrayToList(direct));
        list.AddRange(PartsArrayToList(!reversed, end, reversed));
        list.Add(m_grids[end - 1]);
        return list;
    }

    List<RouletteItemController> ArrayToList(int direct)
    {
        List<RouletteItemController> list = new List<RouletteItemController>();
        int max = m_grids.Length;
        if (direct == (int)PathDirection.PD_CounterClockWise)
        {
            for (int i = max - 1; i >= 0; i--)
            {
                list.Add(m_grids[i]);
            }
        }
        else
        {
            for (int i = 0; i < max; i++)
            {
                list.Add(m_grids[i]);
            }
        }
        return list;
    }

    /// <summary>
    /// isStart true picks IDs below pos and false picks IDs above it; pos itself is never included.
    /// </summary>
    List<RouletteItemController> PartsArrayToList(bool isStart, int pos, bool reverse)
    {
        List<RouletteItemController> list = new List<RouletteItemController>();
        foreach (RouletteItemController item in m_grids)
        {
            if (isStart)
            {
                if (item.m_gridID < pos)
                    list.Add(item);
            }
            else
            {
                if (item.m_gridID > pos)
                    list.Add(item);
            }
        }
        if (reverse)
            list.Reverse();
        return list;
    }

    /// <summary>
    /// Turns off every light except the grid whose ID equals pos.
    /// </summary>
    void CloseGridLight(int pos)
    {
        foreach (RouletteItemController item in m_grids)
        {
            if (item.m_gridID != pos)
                item.LightOff();
        }
    }

    /// <summary>
    /// Shows the log panel and asks the server for its entries.
    /// </summary>
    void OnOpenLog()
    {
        m_awardLog.SetActive(true);
        CClientSendMessage.SendGetRouletteLog();
    }

    void OnOpenAwards()
    {
        m_awards.SetActive(true);
    }

    /// <summary>
    /// Either roulette day count refreshes the play text; other types are ignored.
    /// </summary>
    void FreeNumberUpdate(DayCountEnum type)
    {
        if (type == DayCountEnum.DC_ROULETTE_FREE_PLAY)
            RefreshFreePlay();
        if (type == DayCountEnum.DC_ROULEETE_PLAY_COUNT)
            RefreshFreePlay();
    }
}
