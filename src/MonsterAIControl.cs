/*
 * Update drives the monster. It bails out unless the AI is working, has data and its own scene
 * entry is alive, and then runs speech. Only on the leading client, once the scene has begun,
 * every THINK_TIME seconds and while the action status is stand, walk, run or intermission does it
 * make decisions. A decision keeps or re-picks the target, then dispatches on the state: waiting
 * checks wave order and view, attacking casts or walks closer, and resting circles until its timer
 * ends. EnterAttack draws a new AI row by weight and may fire its event skill; EnterRest sets the
 * rest timer from that row. LoadAIConfig must run after Awake, since it registers moves only when
 * MoveControl has been found, and InitEvent resets the mind before Working is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A monster's mind. States: 2 waiting (stands until its wave is on and a player comes within its
/// view), 1 attacking (walks up to the target, CurrAttackState 1, and casts a skill once one
/// reaches, CurrAttackState 2) and 3 resting (keeps its distance, circling the target within the
/// AI row's radius, and can be staggered). Which rest and how many attacks come from AI rows picked
/// by their probability; a row may also fire an event skill. Only the client that leads the AI
/// (MainAi) decides; the others follow the server. The monster also talks: a start line, lines now
/// and then, and a line when it casts.
/// </summary>
public class MonsterAIControl : MonoBehaviour
{
    private const int STATE_ATTACK = 1;
    private const int STATE_WAIT = 2;
    private const int STATE_REST = 3;
    /// <summary>
    /// Seconds between decisions, so target, state and movement are reconsidered at most about
    /// three times a second.
    /// </summary>
    private const float THINK_TIME = 0.3f;

    /// <summary>
    /// Public so other code can request a start line; Speak says it on the next live Update without
    /// a probability roll, then clears the flag.
    /// </summary>
    public bool m_bStartSpeek;

    private SceneControl m_SceneControl;
    private ModelPlayer m_Data;
    private long m_lSessionId;
    private bool m_bWorking;
    /// <summary>
    /// Defaults to leading; clients that do not lead still show speech but skip every decision in
    /// Update.
    /// </summary>
    private bool m_bMainAi = true;
    private int m_iCurrState = STATE_ATTACK;
    private int m_iCurrAttackState;
    private int m_iStartState = STATE_ATTACK;
    /// <summary>
    /// The id returned by the speech panel, kept so the previous bubble can be hidden before a new
    /// one is shown.
    /// </summary>
    private int m_iSpeekId;

    private List<ModelMonsterAI> m_lAIs = new List<ModelMonsterAI>();
    private List<ModelSpeek> m_lSpeeks = new List<ModelSpeek>();
    private List<ModelSpeek> m_lSkillSpeeks = new List<ModelSpeek>();
    private ModelMonsterAI m_CurrAI;
    private ModelGameObject m_AttackObj;
    /// <summary>
    /// Casts since the last EnterAttack, compared with the current row's AttackCount to decide when
    /// to rest.
    /// </summary>
    private int m_iAttackDone;
    /// <summary>
    /// Time.time at which the current rest ends.
    /// </summary>
    private float m_fStateEnd;
    private float m_fNextThink;
    private float m_fNextSpeek;

    private ActionControl m_CAction;
    private MoveControl m_CMove;
    private SkillControl m_CSkill;

    void Awake()
    {
        m_CAction = GetComponent<ActionControl>();
        m_CMove = GetComponent<MoveControl>();
        m_CSkill = GetComponent<SkillControl>();
    }

    public SceneControl SceneControl
    {
        get
        {
            if (m_SceneControl == null)
            {
                // Falls back to SceneControl.mSelf whenever no scene has been set; a scene set
                // through the setter takes precedence.
                m_SceneControl = SceneControl.mSelf;
            }
            return m_SceneControl;
        }
        set { m_SceneControl = value; }
    }

    public ModelPlayer Data
    {
        get { return m_Data; }
        set { m_Data = value; }
    }

    public long SessionId
    {
        get { return m_lSessionId; }
        set { m_lSessionId = value; }
    }

    public bool Working
    {
        get { return m_bWorking; }
        set { m_bWorking = value; }
    }

    /// <summary>
    /// This client leads the monster.
    /// </summary>
    public bool MainAi
    {
        get { return m_bMainAi; }
        set { m_bMainAi = value; }
    }

    public bool Visible
    {
        // Toggles the whole GameObject; while it is inactive, Update does not run, so the AI stops
        // too.
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    public int CurrState
    {
        get { return m_iCurrState; }
    }

    public int CurrAttackState
    {
        get { return m_iCurrAttackState; }
    }

    /// <summary>
    /// The state the monster starts in after InitEvent (1 attacks at once, 2 waits first).
    /// </summary>
    public int StartState
    {
        get { return m_iStartState; }
        set { m_iStartState = value; }
    }

    /// <summary>
    /// The speech bubble the monster shows now (0 for none).
    /// </summary>
    public int SpeekId
    {
        get { return m_iSpeekId; }
    }

    /// <summary>
    /// Reads the monster's AI rows from an id list such as "11,12".
    /// </summary>
    public void LoadAIConfig(string ids)
    {
        // The list is cleared even when the table is missing, which leaves the monster with no
        // rows and makes ChooseAI return null.
        m_lAIs.Clear();
        if (CDataMgr.MonsterAIs == null)
        {
            return;
        }
        foreach (int id in ParseIds(ids))
        {
            WDBSheetLine line = CDataMgr.MonsterAIs.GetData(id);
            if (line != null)
            {
                ModelMonsterAI ai = new ModelMonsterAI();
                ai.LoadConfig(CDataMgr.MonsterAIs, line);
                m_lAIs.Add(ai);
                // Each row's move id above 0 is registered on MoveControl; if Awake has not run
                // yet, m_CMove is null and the registration is skipped.
                if (ai.Move > 0 && m_CMove != null)
                {
                    m_CMove.AddModel(ai.Move);
                }
            }
        }
    }

    /// <summary>
    /// The lines the monster says on its own (speech rows other than type 2).
    /// </summary>
    public void LoadSpeeks(string ids)
    {
        LoadSpeeks(ids, m_lSpeeks, false);
    }

    /// <summary>
    /// The lines the monster says when it casts (speech rows of type 2).
    /// </summary>
    public void LoadSkillSpeeks(string ids)
    {
        LoadSpeeks(ids, m_lSkillSpeeks, true);
    }

    /// <summary>
    /// Starts the monster's mind over: event counts cleared, back to its start state.
    /// </summary>
    public void InitEvent()
    {
        foreach (ModelMonsterAI ai in m_lAIs)
        {
            // Resetting the counts lets each row's event skill fire again, up to Event_Count times
            // per start.
            ai.ProcessedEventCount = 0;
        }
        m_AttackObj = null;
        m_iAttackDone = 0;
        m_fNextThink = 0f;
        // The first periodic line is due at once, on the first live Update.
        m_fNextSpeek = Time.time;
        if (m_iStartState == STATE_WAIT)
        {
            m_iCurrState = STATE_WAIT;
        }
        else
        {
            // The target was just cleared, so the event-skill branch of EnterAttack cannot fire at
            // this point.
            EnterAttack();
        }
    }

    /// <summary>
    /// Stands the monster in a cell of the wave's grid (1-based row and column) to wait.
    /// </summary>
    public void InitWaiting(int dir, float left, float bottom, float cellWidth, float cellHeight, int row, int column, float zoom)
    {
        Vector3 position = transform.position;
        // Centre of the cell: with left 0, cellWidth 100 and column 3, x = 0 + 200 + 50 = 250; y
        // is found the same way from bottom and row.
        position.x = left + (column - 1) * cellWidth + cellWidth / 2f;
        position.y = bottom + (row - 1) * cellHeight + cellHeight / 2f;
        InitWaiting(dir, position, zoom);
    }

    public void InitWaiting(int dir, Vector3 position, float zoom)
    {
        transform.position = position;
        m_iCurrState = STATE_WAIT;
        m_iCurrAttackState = 0;
        if (m_CAction != null)
        {
            // A zoom of 0 or less keeps the current scale.
            if (zoom > 0)
            {
                m_CAction.Scale = zoom;
            }
            // dir becomes the x component of the facing vector passed to Stand.
            m_CAction.Stand(m_CAction.DefaultAction, new Vector3(dir, 1f, 0f));
        }
    }

    /// <summary>
    /// Picks the nearest living player that can be attacked.
    /// </summary>
    public void SetAttackObject()
    {
        m_AttackObj = null;
        if (SceneControl == null || SceneControl.FriendGamObjs == null)
        {
            return;
        }
        // Only a strictly smaller distance replaces the pick, so on a tie the first player met in
        // the dictionary keeps it.
        float nearest = float.MaxValue;
        foreach (ModelGameObject obj in SceneControl.FriendGamObjs.Values)
        {
            if (IsTarget(obj))
            {
                float dis = AreaMath.getDis(obj.GObject.transform.position, transform.position);
                if (dis < nearest)
                {
                    nearest = dis;
                    m_AttackObj = obj;
                }
            }
        }
    }

    public ModelGameObject GetAttackObject()
    {
        return m_AttackObj;
    }

    void Update()
    {
        if (!m_bWorking || m_Data == null || SceneControl == null)
        {
            return;
        }
        // The monster's own scene entry is found by session id; with no live entry, the AI neither
        // speaks nor thinks.
        ModelGameObject self = SceneControl.GetEnemyGamObj(m_lSessionId);
        if (self == null || !self.Valid || self.IsDead)
        {
            return;
        }
        // Speech runs before the leading-client check, so every client plays its own random lines.
        Speak();
        if (!m_bMainAi || !SceneControl.m_bBegin || Time.time < m_fNextThink || m_CAction == null)
        {
            return;
        }
        // The timer advances before the status check, so a monster busy casting or being hit also
        // waits a full THINK_TIME before trying again.
        m_fNextThink = Time.time + THINK_TIME;
        int status = m_CAction.CurrStatus;
        if (status != EPlayerAction.E_STAND && status != EPlayerAction.E_WALK && status != EPlayerAction.E_RUN
            && status != EPlayerAction.E_INTERMISSION)
        {
            return;
        }
        // A valid target is kept even when another player comes nearer; the nearest player is only
        // picked again once the current one is lost.
        if (!IsTarget(m_AttackObj))
        {
            SetAttackObject();
        }
        if (m_AttackObj == null)
        {
            // With nobody to attack, the monster stops walking but keeps its state.
            if (m_CMove != null && m_CMove.Moveing)
            {
                m_CMove.StopMove();
            }
            return;
        }
        Vector3 target = m_AttackObj.GObject.transform.position;
        switch (m_iCurrState)
        {
            case STATE_WAIT:
                // Waiting ends once the scene's attack order has reached this monster's order and
                // the target is within View; a View of 0 or less means any distance.
                if (self.SceneOrderId <= SceneControl.CurrAttackOrder
                    && (m_Data.View <= 0 || AreaMath.getDis(target, transform.position) <= m_Data.View))
                {
                    EnterAttack();
                }
                break;
            case STATE_ATTACK:
                Attack(target);
                break;
            case STATE_REST:
                if (Time.time >= m_fStateEnd)
                {
                    EnterAttack();
                }
                else
                {
                    Circle(target);
                }
                break;
        }
    }

    private void Attack(Vector3 target)
    {
        if (m_CSkill == null)
        {
            return;
        }
        // A non-null skill means SkillControl offers one to use on the target from here, so the
        // monster casts instead of walking.
        ModelSkill skill = m_CSkill.GetValidModel(target);
        if (skill != null)
        {
            m_iCurrAttackState = 2;
            Cast(skill, target, m_lSkillSpeeks);
            m_iAttackDone++;
            // A missing row or an AttackCount of 0 or less counts as 1; with AttackCount 3, the
            // monster rests after its third cast.
            int count = m_CurrAI != null && m_CurrAI.AttackCount > 0 ? m_CurrAI.AttackCount : 1;
            if (m_iAttackDone >= count)
            {
                EnterRest();
            }
            return;
        }
        m_iCurrAttackState = 1;
        ModelSkill far = m_CSkill.GetAttackFarModel();
        // The monster stops at 80% of its farthest skill's width (100 without one), on its own
        // side of the target: target x 500, monster x 700 and width 200 give side 1, reach 160 and
        // stop x 660.
        float reach = far != null ? far.Attack_Width * 0.8f : 100f;
        int side = target.x < transform.position.x ? 1 : -1;
        Point stop = new Point();
        stop.x = target.x + side * reach;
        stop.y = target.y;
        MoveTo(stop);
    }

    private void Circle(Vector3 target)
    {
        // A new point is chosen only when no move is running, so the monster circles by walking to
        // one random point after another.
        if (m_CurrAI == null || m_CurrAI.RoundRadius <= 0 || m_CMove == null || m_CMove.Moveing)
        {
            return;
        }
        // insideUnitCircle times the radius gives a point anywhere within RoundRadius of the
        // target.
        Vector2 offset = UnityEngine.Random.insideUnitCircle * m_CurrAI.RoundRadius;
        Point stop = new Point();
        stop.x = target.x + offset.x;
        stop.y = target.y + offset.y;
        MoveTo(stop);
    }

    private void MoveTo(Point stop)
    {
        if (m_CMove == null)
        {
            return;
        }
        Vector3 dir = new Vector3(stop.x - transform.position.x, stop.y - transform.position.y, 0f);
        // Under 5 units from the stop counts as arrived: any move is stopped and no new one
        // begins.
        if (dir.magnitude < 5f)
        {
            if (m_CMove.Moveing)
            {
                m_CMove.StopMove();
            }
            return;
        }
        dir.Normalize();
        // Move id 0 is passed when there is no row, or the row has no move.
        int moveId = m_CurrAI != null && m_CurrAI.Move > 0 ? m_CurrAI.Move : 0;
        m_CMove.BeginMove(moveId, stop, dir, null);
    }

    private void EnterAttack()
    {
        m_iCurrState = STATE_ATTACK;
        m_iCurrAttackState = 1;
        m_iAttackDone = 0;
        // A fresh row is drawn for each attack round, so AttackCount, rest length and radius can
        // change from round to round.
        m_CurrAI = ChooseAI();
        // The event skill needs a row event id above 0, uses left under Event_Count, a roll under
        // Event_Probability out of 10000, and a target.
        if (m_CurrAI != null && m_CurrAI.Event > 0 && m_CurrAI.ProcessedEventCount < m_CurrAI.Event_Count
            && UnityEngine.Random.Range(0, 10000) < m_CurrAI.Event_Probability && m_CSkill != null && m_AttackObj != null)
        {
            ModelSkill skill = m_CSkill.GetMSkillByEvent(m_CurrAI.Event);
            if (skill != null)
            {
                m_CurrAI.ProcessedEventCount++;
                Cast(skill, m_AttackObj.GObject.transform.position, m_lSkillSpeeks);
            }
        }
    }

    private void EnterRest()
    {
        m_iCurrState = STATE_REST;
        m_iCurrAttackState = 0;
        // Without a row, the rest lasts between 1 and 2 seconds; Mathf.Max keeps the range valid
        // when MaxTime is below MinTime.
        float min = m_CurrAI != null ? m_CurrAI.MinTime : 1f;
        float max = m_CurrAI != null ? m_CurrAI.MaxTime : 2f;
        m_fStateEnd = Time.time + UnityEngine.Random.Range(min, Mathf.Max(min, max));
    }

    /// <summary>
    /// An AI row drawn by weight: rows of probability 30 and 10 are picked 3 to 1.
    /// </summary>
    private ModelMonsterAI ChooseAI()
    {
        int total = 0;
        foreach (ModelMonsterAI ai in m_lAIs)
        {
            // Negative probabilities count as 0, so such rows are never drawn while another row
            // has weight.
            total += Math.Max(0, ai.Probability);
        }
        if (total <= 0)
        {
            // When every weight is 0, the first row is always used.
            return m_lAIs.Count > 0 ? m_lAIs[0] : null;
        }
        // The roll falls in 0 to total-1: with weights 30 and 10, rolls 0–29 go to the first row
        // and 30–39 to the second.
        int roll = UnityEngine.Random.Range(0, total);
        foreach (ModelMonsterAI ai in m_lAIs)
        {
            roll -= Math.Max(0, ai.Probability);
            if (roll < 0)
            {
                return ai;
            }
        }
        return m_lAIs[m_lAIs.Count - 1];
    }

    private void Cast(ModelSkill skill, Vector3 target, List<ModelSpeek> speeks)
    {
        if (m_CMove != null && m_CMove.Moveing)
        {
            m_CMove.StopMove();
        }
        // BeginTime is compared before and after SkillBegin; only a change, meaning the skill was
        // started, triggers a try at a skill line.
        float lastBegin = skill.BeginTime;
        m_CSkill.SkillBegin(skill, target);
        if (skill.BeginTime != lastBegin)
        {
            Say(PickSpeek(speeks, true));
        }
    }

    private void Speak()
    {
        if (m_bStartSpeek)
        {
            m_bStartSpeek = false;
            Say(PickSpeek(m_lSpeeks, false));
            return;
        }
        if (Time.time < m_fNextSpeek)
        {
            return;
        }
        ModelSpeek speek = PickSpeek(m_lSpeeks, true);
        // The next line is due after the picked line's Check_Time in milliseconds (3000 gives 3
        // s), or after 5 s when the line has none or the roll failed.
        m_fNextSpeek = Time.time + (speek != null && speek.Check_Time > 0 ? speek.Check_Time / 1000f : 5f);
        Say(speek);
    }

    /// <summary>
    /// A random line of the list; with roll, only if it passes its probability out of 10000.
    /// </summary>
    private ModelSpeek PickSpeek(List<ModelSpeek> speeks, bool roll)
    {
        if (speeks.Count == 0)
        {
            return null;
        }
        ModelSpeek speek = speeks[UnityEngine.Random.Range(0, speeks.Count)];
        // A Probability of 2500 lets the line through on a quarter of the rolls; a failed roll
        // returns null, and nothing is said.
        if (roll && UnityEngine.Random.Range(0, 10000) >= speek.Probability)
        {
            return null;
        }
        return speek;
    }

    private void Say(ModelSpeek speek)
    {
        if (speek == null || SceneControl == null || SceneControl.CSpeekPanel == null)
        {
            return;
        }
        // The earlier bubble is hidden first, so a monster shows at most one line at a time.
        if (m_iSpeekId > 0)
        {
            SceneControl.CSpeekPanel.UnVisible(m_iSpeekId);
        }
        // Duration is in milliseconds and defaults to 2 s.
        float duration = speek.Duration > 0 ? speek.Duration / 1000f : 2f;
        m_iSpeekId = SceneControl.CSpeekPanel.Say(transform, speek.Talk, duration);
    }

    private bool IsTarget(ModelGameObject obj)
    {
        return obj != null && obj.Valid && obj.GObject != null && !obj.IsDead && obj.CanAttack;
    }

    private void LoadSpeeks(string ids, List<ModelSpeek> speeks, bool skill)
    {
        speeks.Clear();
        if (CDataMgr.MonsterSpeeks == null)
        {
            return;
        }
        foreach (int id in ParseIds(ids))
        {
            WDBSheetLine line = CDataMgr.MonsterSpeeks.GetData(id);
            if (line != null)
            {
                ModelSpeek speek = new ModelSpeek();
                speek.LoadConfig(CDataMgr.MonsterSpeeks, line);
                // Type 2 rows go only to the skill list and all other types only to the periodic
                // list; a row of the wrong kind is dropped.
                if ((speek.Type == 2) == skill)
                {
                    speeks.Add(speek);
                }
            }
        }
    }

    private static List<int> ParseIds(string ids)
    {
        List<int> values = new List<int>();
        if (string.IsNullOrEmpty(ids))
        {
            return values;
        }
        // Commas, semicolons and bars all separate ids, and non-numeric parts are skipped: "11,
        // 12;x" gives 11 and 12.
        foreach (string part in ids.Split(new char[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int value;
            if (int.TryParse(part.Trim(), out value))
            {
                values.Add(value);
            }
        }
        return values;
    }
}
