/// <summary>
/// Keeps the timed effects on one game object: each effect is applied when it is created, and
/// reverted when its time runs out. CreateBuffer is the way in. It refreshes an entry that is
/// already active with the same id; otherwise it builds a ModelBuffer from the scene's template and
/// passes it to ProcessBuffer, which changes the attack, defence, skill or move components and, for
/// lasting effects, pushes the entry into m_mBuffers. Every frame, Update hands each stored entry
/// to ProcessBuffering, which compares the time elapsed since BeginTime with TotalTime() and undoes
/// the change once it is exceeded. The undo uses the same Param_1 and Level as the apply step, so
/// the two cancel out. A stun (10000) turns off every controller, and LateUpdate keeps the stun
/// visual pinned to a sprite part.
/// </summary>
public class BufferControl : ControlActionBase
{
    /// <summary>
    /// Active effects in the order they were pushed. Ids that act once, such as 1010, 2040, 2050,
    /// 12000 and 15000, are applied by ProcessBuffer but never added here. Entries leave through
    /// RemoveBuffer when their expiry path runs.
    /// </summary>
    public System.Collections.Generic.List<ModelBuffer> m_mBuffers = new System.Collections.Generic.List<ModelBuffer>();
    /// <summary>
    /// Checked by PushBuffer after every add. A count above this value makes PushBuffer zero the
    /// times of the last entry in the list.
    /// </summary>
    public int m_iMaxCount = 20;
    public MoveControl m_cMove;
    public ComAttackControl m_cComAttack;
    public SkillControl m_cSkill;
    public UnderAttackControl m_cUnderAttack;
    public MonsterAIControl m_cAIControl;
    /// <summary>
    /// Effect instance showing the stun visual. ProcessSwoon sets it, and it is cleared when the
    /// 10000 entry expires. LateUpdate only moves it while it is set and Working.
    /// </summary>
    public EffectControl m_cSwoonEffect;
    /// <summary>
    /// Sprite transform the stun visual is anchored to. ProcessSwoon looks it up, and LateUpdate
    /// looks it up again each frame from m_sColligation.
    /// </summary>
    private EasyMotion2D.SpriteTransform m_SwoonRoot;
    /// <summary>
    /// Name of the sprite part that the stun visual follows, taken from the effect model's
    /// Colligation field.
    /// </summary>
    private string m_sColligation;
    /// <summary>
    /// Offsets from the effect model, added on top of the anchor position. They are stored so
    /// LateUpdate can apply them again every frame, not only when the effect starts.
    /// </summary>
    private float m_fSwoonX_Dis;
    private float m_fSwoonY_Dis;
    /// <summary>
    /// Time of the last 11100 damage tick. Only one 11100 entry is active through CreateBuffer at a
    /// time, because a second request refreshes the existing one, so a single field is enough.
    /// </summary>
    private float m_fDotBeginTime;
    /// <summary>
    /// Session value passed to DotDamage for every 11100 tick; it can only be set through
    /// AttackSession.
    /// </summary>
    private long m_attackSession;
    /// <summary>
    /// Amounts actually taken from each attack stat by an active 11200 effect.
    /// </summary>
    private System.Collections.Generic.Dictionary<ModelBuffer, int[]> m_dAttackCut = new System.Collections.Generic.Dictionary<ModelBuffer, int[]>();

    /// <summary>
    /// Write-only property. Its value is read back only by PlayDotDamage.
    /// </summary>
    public long AttackSession
    {
        set { m_attackSession = value; }
    }

    private void Awake()
    {
        // Start() runs first. Each reference that was not already assigned is then filled from a
        // component on the same GameObject, so references set beforehand are kept.
        Start();
        if (m_cMove == null)
        {
            m_cMove = GetComponent<MoveControl>();
        }
        if (m_cComAttack == null)
        {
            m_cComAttack = GetComponent<ComAttackControl>();
        }
        if (m_cSkill == null)
        {
            m_cSkill = GetComponent<SkillControl>();
        }
        if (m_cUnderAttack == null)
        {
            m_cUnderAttack = GetComponent<UnderAttackControl>();
        }
        if (m_sRender == null)
        {
            m_sRender = GetComponent<EasyMotion2D.SpriteRenderer>();
        }
        if (m_cAIControl == null)
        {
            m_cAIControl = GetComponent<MonsterAIControl>();
        }
    }

    /// <summary>
    /// Each frame, every stored entry gets its per-frame check. The checks can remove entries from
    /// m_mBuffers during the loop.
    /// </summary>
    private void Update()
    {
        for (int i = 0; i < m_mBuffers.Count; i++)
        {
            ProcessBuffering(m_mBuffers[i]);
        }
    }

    /// <summary>
    /// Runs after all Update calls, so the stun visual is placed after this frame's movement and
    /// animation.
    /// </summary>
    private void LateUpdate()
    {
        if (m_cSwoonEffect != null && m_cSwoonEffect.Working)
        {
            // The anchor is looked up again each frame rather than reusing the reference cached in
            // ProcessSwoon.
            m_SwoonRoot = SpriteRender.GetSpriteTransform(m_sColligation);
            UnityEngine.Vector3 position = transform.position;
            // Without an anchor, the visual sits at the object position plus the stored offsets
            // only.
            if (m_SwoonRoot != null)
            {
                position.x += m_SwoonRoot.position.x;
                position.y += m_SwoonRoot.position.y;
            }
            // Same formula as the start position in ProcessSwoon: object position, plus anchor,
            // plus offset from the effect model.
            position.x += m_fSwoonX_Dis;
            position.y += m_fSwoonY_Dis;
            m_cSwoonEffect.transform.position = position;
        }
    }

    /// <summary>
    /// Ends every active 11000, 11100, 11200 and 11300 entry now. It zeroes their time fields and
    /// then runs their normal expiry path instead of waiting for Update.
    /// </summary>
    public void RemoveDotBuffer()
    {
        // Walks backwards because each expiry path can remove the current entry, which shifts the
        // indexes of the entries after it.
        for (int i = m_mBuffers.Count - 1; i >= 0; i--)
        {
            ModelBuffer buffer = m_mBuffers[i];
            if (buffer.Id == 11000 || buffer.Id == 11100 || buffer.Id == 11200 || buffer.Id == 11300)
            {
                // Both fields are cleared because AddTime holds the time added by 2050; zeroing
                // only Time would keep that extension.
                buffer.Time = 0f;
                buffer.AddTime = 0f;
                // 11100 has its own expiry path, which also stops its effect. The other three ids
                // are reverted through the shared stat path.
                if (buffer.Id == 11100)
                {
                    Processing11100(buffer);
                }
                else
                {
                    ProcessingTimePassAttr(buffer);
                }
            }
        }
    }

    /// <summary>
    /// Returns true when an entry with the same id is already active and was refreshed.
    /// CreateBuffer then skips creating and applying a new one.
    /// </summary>
    private bool ResetBuffer(ModelBufferParams buffer)
    {
        if (buffer != null && buffer.EffectId > 0)
        {
            // These ids are handled at once in ProcessBuffer and never pushed. Skipping the scan
            // makes every request for them run again.
            if (buffer.EffectId == 1010 || buffer.EffectId == 2040 || buffer.EffectId == 2050 || buffer.EffectId == 15000)
            {
                return false;
            }
            for (int i = 0; i < m_mBuffers.Count; i++)
            {
                if (m_mBuffers[i].Id == buffer.EffectId)
                {
                    // Only the duration and start time are renewed; the stat change is not applied
                    // a second time. For example, an active 50 with Param_1 10 and Level 3 keeps
                    // adding 30 however often it is refreshed. A Time of 0 or less keeps the
                    // current duration.
                    if (buffer.Time > 0)
                    {
                        m_mBuffers[i].Time = buffer.Time;
                    }
                    m_mBuffers[i].BeginTime = UnityEngine.Time.time;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns null both when an active entry was refreshed and when the request is null or has no
    /// effect id, so callers cannot tell those cases apart. A returned model was applied, but it
    /// may not have been pushed; for example, Param_1 of 0 makes most handlers do nothing.
    /// </summary>
    public ModelBuffer CreateBuffer(ModelBufferParams buffer)
    {
        if (ResetBuffer(buffer))
        {
            return null;
        }
        if (buffer != null && buffer.EffectId > 0)
        {
            // Builds a fresh model from the scene template, with the request's values on top.
            ModelBuffer model = GetMBuffer(buffer);
            ProcessBuffer(model);
            return model;
        }
        return null;
    }

    /// <summary>
    /// Adds an effect to the active list and enforces the cap. With the default cap of 20, a 21st
    /// entry sits at index 20, so the entry just added is expired at once. Its effect on stats has
    /// already been applied at that point, so the next frame reverts and removes it.
    /// </summary>
    private void PushBuffer(ModelBuffer buffer)
    {
        if (buffer != null && buffer.Id > 0)
        {
            m_mBuffers.Add(buffer);
        }
        // The check runs even when nothing was added, because it only marks the last entry in the
        // list.
        if (m_mBuffers.Count > m_iMaxCount)
        {
            m_mBuffers[m_mBuffers.Count - 1].Time = 0f;
            m_mBuffers[m_mBuffers.Count - 1].AddTime = 0f;
        }
    }

    /// <summary>
    /// Ids listed here share one apply path (ProcessTimePassAttr) and one revert path
    /// (ProcessingTimePassAttr). The check runs before the switch in both ProcessBuffer and
    /// ProcessBuffering, so these ids never reach those switches.
    /// </summary>
    private static bool IsTimePassAttr(int id)
    {
        switch (id)
        {
            case 50: case 60: case 70: case 80: case 90: case 100: case 110: case 130: case 170:
            case 200: case 201: case 202: case 203: case 204: case 205: case 206: case 207:
            case 301: case 302: case 303: case 304: case 305: case 306: case 307: case 308:
            case 1050: case 1060: case 1070: case 1080: case 1090: case 1100: case 1110: case 1120:
            case 1130: case 1140: case 1150: case 1160: case 1170: case 1180:
            case 11000: case 19000: case 11200: case 11300:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Applies a newly created effect. The lasting ids push themselves into m_mBuffers from their
    /// handlers, each after setting BeginTime.
    /// </summary>
    private void ProcessBuffer(ModelBuffer buffer)
    {
        if (buffer == null)
        {
            return;
        }
        // Handled first so that time-pass ids such as 11000 and 19000 are never matched by the
        // switch below.
        if (IsTimePassAttr(buffer.Id))
        {
            ProcessTimePassAttr(buffer);
            return;
        }
        switch (buffer.Id)
        {
            // 12000 acts only when IsCheck is set, and is never pushed, so it has no expiry.
            case 12000:
                if (m_cUnderAttack != null && buffer.IsCheck)
                {
                    m_cUnderAttack.UnderAttackFly(buffer.Param_1, buffer.Param_2, buffer.Param_3);
                }
                break;
            // The move is only played when IsCheck is set. Like 12000, the entry is not kept in
            // the list.
            case 13000:
                if (m_cUnderAttack != null)
                {
                    if (buffer.IsCheck)
                    {
                        m_cUnderAttack.UnderAttackMove(buffer.Param_1, buffer.Param_2, buffer.Param_3);
                    }
                    m_mBuffers.Remove(buffer);
                }
                break;
            // A stun works even when Param_1 is 0; ProcessSwoon then keeps the template duration.
            case 10000:
                ProcessSwoon(buffer);
                break;
            case 120:
                Process120(buffer);
                break;
            case 1010:
                Process1010(buffer);
                break;
            case 1200:
                Process1200(buffer);
                break;
            case 1300:
                Process1300(buffer);
                break;
            case 2030:
                Process2030(buffer);
                break;
            case 2040:
                Process2040(buffer);
                break;
            case 2050:
                Process2050(buffer);
                break;
            case 15000:
                Process15000(buffer);
                break;
            case 16000:
                Process16000(buffer);
                break;
            case 18000:
                Process18000(buffer);
                break;
            case 11100:
                Process11100(buffer);
                break;
        }
    }

    /// <summary>
    /// Per-frame check for one stored entry. Each handler returns without change until its own time
    /// limit is passed, then reverts and removes the entry.
    /// </summary>
    private void ProcessBuffering(ModelBuffer buffer)
    {
        if (buffer == null)
        {
            return;
        }
        if (IsTimePassAttr(buffer.Id))
        {
            ProcessingTimePassAttr(buffer);
            return;
        }
        switch (buffer.Id)
        {
            // The stun ends when elapsed time reaches TotalTime(), using >=. Most other expiry
            // paths here need elapsed time to exceed it.
            case 10000:
                if (UnityEngine.Time.time - buffer.BeginTime >= buffer.TotalTime())
                {
                    // Controllers stay off when the action control reports status 8; the entry is
                    // still removed and the visual reference dropped.
                    if (m_cComAttack != null && m_cComAttack.ActionControl.CurrStatus != 8)
                    {
                        AllWorking(true);
                    }
                    m_mBuffers.Remove(buffer);
                    // Clearing the reference stops LateUpdate from moving the visual any further.
                    m_cSwoonEffect = null;
                }
                break;
            case 120:
                Processing120(buffer);
                break;
            case 1200:
                Processing1200(buffer);
                break;
            case 1300:
                Processing1300(buffer);
                break;
            case 2030:
                Processing2030(buffer);
                break;
            case 16000:
                Processing16000(buffer);
                break;
            case 18000:
                Processing18000(buffer);
                break;
            case 11100:
                Processing11100(buffer);
                break;
        }
    }

    /// <summary>
    /// Returns the scale that AddBufferHelper and SubBufferHelper apply to Param_1 × Level. Type 0
    /// gives ten-thousandths and type 1 a whole amount. Any other type gives 0, so the helper
    /// changes nothing.
    /// </summary>
    private float getCoeffOfType(int bufferValueType)
    {
        float coeff = 0f;
        switch (bufferValueType)
        {
            case 0:
                coeff = 0.0001f;
                break;
            case 1:
                coeff = 1f;
                break;
        }
        return coeff;
    }

    /// <summary>
    /// Adds Param_1 × Level × scale to inValue, starts the entry's timer and pushes it. With
    /// Param_1 of 0, the input comes back unchanged and the entry is not stored, so it will never
    /// expire or be reverted.
    /// </summary>
    private float AddBufferHelper(float inValue, ModelBuffer model, int bufferValueType)
    {
        float coeff = getCoeffOfType(bufferValueType);
        if (model != null && model.Param_1 != 0)
        {
            // A non-negative Param_2 replaces Level. SubBufferHelper later reads this Level, which
            // keeps the undo equal to the add.
            if (model.Param_2 >= 0)
            {
                model.Level = model.Param_2;
            }
            // For example, type 0 with Param_1 500 and Level 2 adds 500 × 2 × 0.0001 = 0.1 to a
            // rate field.
            inValue += model.Param_1 * model.Level * coeff;
            model.BeginTime = UnityEngine.Time.time;
            PushBuffer(model);
        }
        return inValue;
    }

    /// <summary>
    /// Subtracts the same product that AddBufferHelper added, then removes the entry. The model
    /// must not be null; every caller checks this first.
    /// </summary>
    private float SubBufferHelper(float inValue, ModelBuffer model, int bufferValueType)
    {
        float coeff = getCoeffOfType(bufferValueType);
        inValue -= model.Param_1 * model.Level * coeff;
        RemoveBuffer(model);
        return inValue;
    }

    /// <summary>
    /// Starts a stun. It sets the duration, optionally starts a visual anchored to a sprite part,
    /// turns off all controllers and stores the entry so ProcessBuffering can end it.
    /// </summary>
    private void ProcessSwoon(ModelBuffer model)
    {
        if (model == null || model.Id != 10000)
        {
            return;
        }
        if (model.Param_1 > 0)
        {
            // Param_1 is in milliseconds; 1500 becomes a Time of 1.5. With Param_1 of 0 or less,
            // the template time is kept.
            model.Time = model.Param_1 / 1000f;
        }
        // Param_2 is the id of the visual's effect model. With a value of 0 or less, the stun runs
        // without a visual and m_cSwoonEffect stays as it was.
        if (model.Param_2 > 0)
        {
            m_cSwoonEffect = m_sSceneControl.GetEffect();
            if (m_cSwoonEffect != null)
            {
                ModelEffect effect = m_sSceneControl.GetEffectModelById(model.Param_2);
                if (effect != null)
                {
                    m_sColligation = effect.Colligation;
                    m_SwoonRoot = SpriteRender.GetSpriteTransform(m_sColligation);
                    // If the part exists but has no sprite yet, the animation data is computed and
                    // the lookup repeated, so the first position uses a filled-in transform.
                    if (m_SwoonRoot != null && m_SwoonRoot.sprite == null)
                    {
                        EasyMotion2D.SpriteAnimation spriteAnimation = GetComponent<EasyMotion2D.SpriteAnimation>();
                        spriteAnimation.CalculateData();
                        m_SwoonRoot = SpriteRender.GetSpriteTransform(m_sColligation);
                    }
                    float x = transform.position.x;
                    float y = transform.position.y;
                    if (m_SwoonRoot != null)
                    {
                        x += m_SwoonRoot.position.x;
                        y += m_SwoonRoot.position.y;
                    }
                    // The offsets are stored as well as used here, so LateUpdate can rebuild the
                    // same position each frame.
                    m_fSwoonX_Dis = effect.X_Dis;
                    m_fSwoonY_Dis = effect.Y_Dis;
                    // The visual is given the stun's TotalTime() as its duration, so it plays for
                    // as long as the stun lasts.
                    m_cSwoonEffect.PlayEffect(effect.Name, model.TotalTime(), effect.RenderMode, 1, x + m_fSwoonX_Dis, y + m_fSwoonY_Dis);
                }
            }
        }
        // These steps run whether or not a visual was started. Without the push, nothing would
        // ever turn the controllers back on.
        model.BeginTime = UnityEngine.Time.time;
        AllWorking(false);
        PushBuffer(model);
    }

    /// <summary>
    /// Turns movement, attack, skill and every AI or player controller on or off together. The
    /// player controllers are looked up on each call and skipped when absent.
    /// </summary>
    private void AllWorking(bool working)
    {
        // Movement is stopped before the controllers are turned off, so the object does not keep
        // sliding with its last velocity.
        if (!working && m_cMove != null)
        {
            m_cMove.ForceStopMove();
        }
        if (m_cAIControl != null)
        {
            m_cAIControl.Working = working;
        }
        m_cMove.Working = working;
        m_cComAttack.Working = working;
        m_cSkill.Working = working;
        PlayerControl playerControl = GetComponent<PlayerControl>();
        if (playerControl != null)
        {
            playerControl.Working = working;
        }
        PlayerAIControl playerAI = GetComponent<PlayerAIControl>();
        if (playerAI != null)
        {
            playerAI.Working = working;
        }
        PlayerAutoAIControl playerAutoAI = GetComponent<PlayerAutoAIControl>();
        if (playerAutoAI != null)
        {
            playerAutoAI.Working = working;
        }
    }

    /// <summary>
    /// Applies one time-pass effect and stores it. Flat ids add Param_1 × Level to an Added field.
    /// Ids 1050 to 1100 add Param_1 × Level / 10000 to a rate. Ids 1110 to 1180 add a multiple of a
    /// base value. 11000 to 19000 change movement or play effects. ProcessingTimePassAttr undoes
    /// each change with the same formula.
    /// </summary>
    private void ProcessTimePassAttr(ModelBuffer model)
    {
        // On this early return, the entry is neither changed nor pushed, so it is also never
        // reverted or timed.
        if (model == null || m_cComAttack == null || m_cUnderAttack == null || model.Param_1 == 0)
        {
            return;
        }
        switch (model.Id)
        {
            case 50:
                m_cComAttack.Data.AddedPhysics_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedPhysics_Attack + model.Param_1 * model.Level);
                break;
            case 60:
                m_cUnderAttack.Data.AddedPhysics_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedPhysics_Defence + model.Param_1 * model.Level);
                break;
            case 70:
                m_cComAttack.Data.AddedMagic_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedMagic_Attack + model.Param_1 * model.Level);
                break;
            case 80:
                m_cUnderAttack.Data.AddedMagic_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedMagic_Defence + model.Param_1 * model.Level);
                break;
            case 90:
                if (m_cSkill != null)
                {
                    m_cSkill.Data.AddedStunt_Attack = (SafeInteger)((int)m_cSkill.Data.AddedStunt_Attack + model.Param_1 * model.Level);
                }
                break;
            case 100:
                m_cUnderAttack.Data.AddedStunt_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedStunt_Defence + model.Param_1 * model.Level);
                break;
            case 110:
                m_cUnderAttack.Data.AddedHit = (SafeInteger)((int)m_cUnderAttack.Data.AddedHit + model.Param_1 * model.Level);
                break;
            case 130:
                // Only 130 and ids 1050 to 1180 let Param_2 replace Level. The other flat ids keep
                // the Level taken from the template or the request.
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                m_cUnderAttack.Data.AddedCrt = (SafeInteger)((int)m_cUnderAttack.Data.AddedCrt + model.Param_1 * model.Level);
                break;
            case 170:
                m_cUnderAttack.Data.AddedDamage = (SafeInteger)((int)m_cUnderAttack.Data.AddedDamage + model.Param_1 * model.Level);
                break;
            case 200:
                m_cComAttack.Data.AddedFlame_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedFlame_Attack + model.Param_1 * model.Level);
                break;
            case 201:
                m_cUnderAttack.Data.AddedFlame_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedFlame_Defence + model.Param_1 * model.Level);
                break;
            case 202:
                m_cComAttack.Data.AddedIce_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedIce_Attack + model.Param_1 * model.Level);
                break;
            case 203:
                m_cUnderAttack.Data.AddedIce_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedIce_Defence + model.Param_1 * model.Level);
                break;
            case 204:
                m_cComAttack.Data.AddedDark_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedDark_Attack + model.Param_1 * model.Level);
                break;
            case 205:
                m_cUnderAttack.Data.AddedDark_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedDark_Defence + model.Param_1 * model.Level);
                break;
            case 206:
                m_cComAttack.Data.AddedThunder_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedThunder_Attack + model.Param_1 * model.Level);
                break;
            case 207:
                m_cUnderAttack.Data.AddedThunder_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedThunder_Defence + model.Param_1 * model.Level);
                break;
            case 301:
                m_cUnderAttack.Data.AddedFlame_Eff_1_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedFlame_Eff_1_Pro + model.Param_1 * model.Level);
                break;
            case 302:
                m_cUnderAttack.Data.AddedFlame_Eff_2_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedFlame_Eff_2_Pro + model.Param_1 * model.Level);
                break;
            case 303:
                m_cUnderAttack.Data.AddedIce_Eff_1_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedIce_Eff_1_Pro + model.Param_1 * model.Level);
                break;
            case 304:
                m_cUnderAttack.Data.AddedIce_Eff_2_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedIce_Eff_2_Pro + model.Param_1 * model.Level);
                break;
            case 305:
                m_cUnderAttack.Data.AddedDark_Eff_1_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedDark_Eff_1_Pro + model.Param_1 * model.Level);
                break;
            case 306:
                m_cUnderAttack.Data.AddedDark_Eff_2_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedDark_Eff_2_Pro + model.Param_1 * model.Level);
                break;
            case 307:
                m_cUnderAttack.Data.AddedThunder_Eff_1_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedThunder_Eff_1_Pro + model.Param_1 * model.Level);
                break;
            case 308:
                m_cUnderAttack.Data.AddedThunder_Eff_2_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedThunder_Eff_2_Pro + model.Param_1 * model.Level);
                break;
            case 1050:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                // For example, Param_1 250 at Level 2 adds 250 × 2 / 10000 = 0.05 to the rate.
                m_cComAttack.CAttack.m_fPhysicsPer += model.Param_1 * model.Level / 10000f;
                break;
            case 1060:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                m_cUnderAttack.m_fPhysicsPer += model.Param_1 * model.Level / 10000f;
                break;
            case 1070:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                m_cComAttack.CAttack.m_fMagicPer += model.Param_1 * model.Level / 10000f;
                break;
            case 1080:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                m_cUnderAttack.m_fMagicPer += model.Param_1 * model.Level / 10000f;
                break;
            case 1090:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                if (m_cSkill != null)
                {
                    m_cSkill.CAttack.m_fStuntPer += model.Param_1 * model.Level / 10000f;
                }
                break;
            case 1100:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                m_cUnderAttack.m_fStuntPer += model.Param_1 * model.Level / 10000f;
                break;
            case 1110:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                // The ratio is truncated to a whole number before it multiplies the base value.
                // For example, Param_1 5000 at Level 1 gives 0.5, which becomes 0 and adds
                // nothing, while 10000 at Level 2 gives 2 and adds twice Flame_Attack.
                m_cComAttack.Data.AddedFlame_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedFlame_Attack + m_cComAttack.Data.Flame_Attack * (int)(model.Param_1 * model.Level / 10000f));
                break;
            case 1120:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                m_cComAttack.Data.AddedFlame_Defence = (SafeInteger)((int)m_cComAttack.Data.AddedFlame_Defence + m_cComAttack.Data.Flame_Defence * (int)(model.Param_1 * model.Level / 10000f));
                break;
            case 1130:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                m_cComAttack.Data.AddedIce_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedIce_Attack + m_cComAttack.Data.Ice_Attack * (int)(model.Param_1 * model.Level / 10000f));
                break;
            case 1140:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                m_cComAttack.Data.AddedIce_Defence = (SafeInteger)((int)m_cComAttack.Data.AddedIce_Defence + m_cComAttack.Data.Ice_Defence * (int)(model.Param_1 * model.Level / 10000f));
                break;
            case 1150:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                m_cComAttack.Data.AddedDark_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedDark_Attack + m_cComAttack.Data.Dark_Attack * (int)(model.Param_1 * model.Level / 10000f));
                break;
            case 1160:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                m_cComAttack.Data.AddedDark_Defence = (SafeInteger)((int)m_cComAttack.Data.AddedDark_Defence + m_cComAttack.Data.Dark_Defence * (int)(model.Param_1 * model.Level / 10000f));
                break;
            case 1170:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                m_cComAttack.Data.AddedThunder_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedThunder_Attack + m_cComAttack.Data.Thunder_Attack * (int)(model.Param_1 * model.Level / 10000f));
                break;
            case 1180:
                if (model.Param_2 >= 0)
                {
                    model.Level = model.Param_2;
                }
                m_cComAttack.Data.AddedThunder_Defence = (SafeInteger)((int)m_cComAttack.Data.AddedThunder_Defence + m_cComAttack.Data.Thunder_Defence * (int)(model.Param_1 * model.Level / 10000f));
                break;
            case 11000:
                if (m_cMove != null)
                {
                    // Param_1 in thousandths becomes a negative fraction; for example, 200 gives
                    // -0.2. The revert calls ResumeSpeed instead of adding the amount back.
                    m_cMove.AddSpeedPercent(model.Param_1 / -1000f, 0);
                }
                if (m_cUnderAttack != null)
                {
                    m_cUnderAttack.PlayDotEffect(11000, model.Param_3);
                }
                break;
            case 11200:
                // Snapshot of the three Added attack values before the cut. The difference from
                // the values afterwards is what the revert gives back.
                int[] cut = new int[] { (int)m_cComAttack.Data.AddedPhysics_Attack, (int)m_cComAttack.Data.AddedMagic_Attack, (int)m_cComAttack.Data.AddedStunt_Attack };
                // If the stat is not above Param_1, the cut is the stat minus 1. For example,
                // Physics_Attack 50 and Param_1 80 take 49 off AddedPhysics_Attack instead of 80.
                if (m_cComAttack.Data.Physics_Attack > model.Param_1)
                {
                    m_cComAttack.Data.AddedPhysics_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedPhysics_Attack - model.Param_1);
                }
                else
                {
                    m_cComAttack.Data.AddedPhysics_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedPhysics_Attack - (m_cComAttack.Data.Physics_Attack - 1));
                }
                if (m_cComAttack.Data.Magic_Attack > model.Param_1)
                {
                    m_cComAttack.Data.AddedMagic_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedMagic_Attack - model.Param_1);
                }
                else
                {
                    m_cComAttack.Data.AddedMagic_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedMagic_Attack - (m_cComAttack.Data.Magic_Attack - 1));
                }
                if (m_cComAttack.Data.Stunt_Attack > model.Param_1)
                {
                    m_cComAttack.Data.AddedStunt_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedStunt_Attack - model.Param_1);
                }
                else
                {
                    m_cComAttack.Data.AddedStunt_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedStunt_Attack - (m_cComAttack.Data.Stunt_Attack - 1));
                }
                // Each slot now holds before minus after, which is the amount actually removed.
                cut[0] -= (int)m_cComAttack.Data.AddedPhysics_Attack;
                cut[1] -= (int)m_cComAttack.Data.AddedMagic_Attack;
                cut[2] -= (int)m_cComAttack.Data.AddedStunt_Attack;
                // Keyed by the entry instance, so the revert finds the amounts recorded for this
                // particular entry.
                m_dAttackCut[model] = cut;
                if (m_cUnderAttack != null)
                {
                    m_cUnderAttack.PlayDotEffect(11200, model.Param_3);
                }
                break;
            case 11300:
                if (m_cUnderAttack != null)
                {
                    m_cUnderAttack.PlayDotEffect(11300, model.Param_3);
                }
                break;
            case 19000:
                if (m_cMove != null)
                {
                    m_cMove.YinShen();
                    // The scene object is marked as not attackable while hidden.
                    m_sSceneControl = global::SceneControl.mSelf;
                    if (m_sSceneControl != null)
                    {
                        ModelGameObject sceneObject = m_sSceneControl.GetGameObject(SessionId);
                        if (sceneObject != null)
                        {
                            sceneObject.CanAttack = false;
                        }
                    }
                }
                break;
        }
        // Every time-pass entry that got past the early return is timed and pushed, including ids
        // whose case changed nothing.
        model.BeginTime = UnityEngine.Time.time;
        PushBuffer(model);
    }

    /// <summary>
    /// Reverts a time-pass effect once elapsed time exceeds TotalTime(), then removes it. Level is
    /// not read from Param_2 again here, so the value stored at apply time keeps the subtraction
    /// equal to the addition.
    /// </summary>
    private void ProcessingTimePassAttr(ModelBuffer model)
    {
        // Elapsed time must be strictly greater than TotalTime() before anything is reverted.
        if (model == null || UnityEngine.Time.time - model.BeginTime <= model.TotalTime())
        {
            return;
        }
        // If either component is missing at expiry, no stat is reverted, but the entry is still
        // removed below.
        if (m_cComAttack != null && m_cUnderAttack != null)
        {
            switch (model.Id)
            {
                case 50:
                    m_cComAttack.Data.AddedPhysics_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedPhysics_Attack - model.Param_1 * model.Level);
                    break;
                case 60:
                    m_cUnderAttack.Data.AddedPhysics_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedPhysics_Defence - model.Param_1 * model.Level);
                    break;
                case 70:
                    m_cComAttack.Data.AddedMagic_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedMagic_Attack - model.Param_1 * model.Level);
                    break;
                case 80:
                    m_cUnderAttack.Data.AddedMagic_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedMagic_Defence - model.Param_1 * model.Level);
                    break;
                case 90:
                    if (m_cSkill != null)
                    {
                        m_cSkill.Data.AddedStunt_Attack = (SafeInteger)((int)m_cSkill.Data.AddedStunt_Attack - model.Param_1 * model.Level);
                    }
                    break;
                case 100:
                    m_cUnderAttack.Data.AddedStunt_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedStunt_Defence - model.Param_1 * model.Level);
                    break;
                case 110:
                    m_cUnderAttack.Data.AddedHit = (SafeInteger)((int)m_cUnderAttack.Data.AddedHit - model.Param_1 * model.Level);
                    break;
                case 130:
                    m_cUnderAttack.Data.AddedCrt = (SafeInteger)((int)m_cUnderAttack.Data.AddedCrt - model.Param_1 * model.Level);
                    break;
                case 170:
                    m_cUnderAttack.Data.AddedDamage = (SafeInteger)((int)m_cUnderAttack.Data.AddedDamage - model.Param_1 * model.Level);
                    break;
                case 200:
                    m_cComAttack.Data.AddedFlame_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedFlame_Attack - model.Param_1 * model.Level);
                    break;
                case 201:
                    m_cUnderAttack.Data.AddedFlame_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedFlame_Defence - model.Param_1 * model.Level);
                    break;
                case 202:
                    m_cComAttack.Data.AddedIce_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedIce_Attack - model.Param_1 * model.Level);
                    break;
                case 203:
                    m_cUnderAttack.Data.AddedIce_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedIce_Defence - model.Param_1 * model.Level);
                    break;
                case 204:
                    m_cComAttack.Data.AddedDark_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedDark_Attack - model.Param_1 * model.Level);
                    break;
                case 205:
                    m_cUnderAttack.Data.AddedDark_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedDark_Defence - model.Param_1 * model.Level);
                    break;
                case 206:
                    m_cComAttack.Data.AddedThunder_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedThunder_Attack - model.Param_1 * model.Level);
                    break;
                case 207:
                    m_cUnderAttack.Data.AddedThunder_Defence = (SafeInteger)((int)m_cUnderAttack.Data.AddedThunder_Defence - model.Param_1 * model.Level);
                    break;
                case 301:
                    m_cUnderAttack.Data.AddedFlame_Eff_1_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedFlame_Eff_1_Pro - model.Param_1 * model.Level);
                    break;
                case 302:
                    m_cUnderAttack.Data.AddedFlame_Eff_2_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedFlame_Eff_2_Pro - model.Param_1 * model.Level);
                    break;
                case 303:
                    m_cUnderAttack.Data.AddedIce_Eff_1_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedIce_Eff_1_Pro - model.Param_1 * model.Level);
                    break;
                case 304:
                    m_cUnderAttack.Data.AddedIce_Eff_2_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedIce_Eff_2_Pro - model.Param_1 * model.Level);
                    break;
                case 305:
                    m_cUnderAttack.Data.AddedDark_Eff_1_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedDark_Eff_1_Pro - model.Param_1 * model.Level);
                    break;
                case 306:
                    m_cUnderAttack.Data.AddedDark_Eff_2_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedDark_Eff_2_Pro - model.Param_1 * model.Level);
                    break;
                case 307:
                    m_cUnderAttack.Data.AddedThunder_Eff_1_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedThunder_Eff_1_Pro - model.Param_1 * model.Level);
                    break;
                case 308:
                    m_cUnderAttack.Data.AddedThunder_Eff_2_Pro = (SafeInteger)((int)m_cUnderAttack.Data.AddedThunder_Eff_2_Pro - model.Param_1 * model.Level);
                    break;
                case 1050:
                    // Same Param_1 × Level / 10000 as the apply step. For example, 250 at Level 2
                    // takes 0.05 back off.
                    m_cComAttack.CAttack.m_fPhysicsPer -= model.Param_1 * model.Level / 10000f;
                    break;
                case 1060:
                    m_cUnderAttack.m_fPhysicsPer -= model.Param_1 * model.Level / 10000f;
                    break;
                case 1070:
                    m_cComAttack.CAttack.m_fMagicPer -= model.Param_1 * model.Level / 10000f;
                    break;
                case 1080:
                    m_cUnderAttack.m_fMagicPer -= model.Param_1 * model.Level / 10000f;
                    break;
                case 1090:
                    if (m_cSkill != null)
                    {
                        m_cSkill.CAttack.m_fStuntPer -= model.Param_1 * model.Level / 10000f;
                    }
                    break;
                case 1100:
                    m_cUnderAttack.m_fStuntPer -= model.Param_1 * model.Level / 10000f;
                    break;
                case 1110:
                    m_cComAttack.Data.AddedFlame_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedFlame_Attack - m_cComAttack.Data.Flame_Attack * (int)(model.Param_1 * model.Level / 10000f));
                    break;
                case 1120:
                    m_cComAttack.Data.AddedFlame_Defence = (SafeInteger)((int)m_cComAttack.Data.AddedFlame_Defence - m_cComAttack.Data.Flame_Defence * (int)(model.Param_1 * model.Level / 10000f));
                    break;
                case 1130:
                    m_cComAttack.Data.AddedIce_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedIce_Attack - m_cComAttack.Data.Ice_Attack * (int)(model.Param_1 * model.Level / 10000f));
                    break;
                case 1140:
                    m_cComAttack.Data.AddedIce_Defence = (SafeInteger)((int)m_cComAttack.Data.AddedIce_Defence - m_cComAttack.Data.Ice_Defence * (int)(model.Param_1 * model.Level / 10000f));
                    break;
                case 1150:
                    m_cComAttack.Data.AddedDark_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedDark_Attack - m_cComAttack.Data.Dark_Attack * (int)(model.Param_1 * model.Level / 10000f));
                    break;
                case 1160:
                    m_cComAttack.Data.AddedDark_Defence = (SafeInteger)((int)m_cComAttack.Data.AddedDark_Defence - m_cComAttack.Data.Dark_Defence * (int)(model.Param_1 * model.Level / 10000f));
                    break;
                case 1170:
                    m_cComAttack.Data.AddedThunder_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedThunder_Attack - m_cComAttack.Data.Thunder_Attack * (int)(model.Param_1 * model.Level / 10000f));
                    break;
                case 1180:
                    m_cComAttack.Data.AddedThunder_Defence = (SafeInteger)((int)m_cComAttack.Data.AddedThunder_Defence - m_cComAttack.Data.Thunder_Defence * (int)(model.Param_1 * model.Level / 10000f));
                    break;
                case 11000:
                    if (m_cMove != null)
                    {
                        m_cMove.ResumeSpeed();
                    }
                    if (m_cUnderAttack != null)
                    {
                        m_cUnderAttack.StopDotEffect(11000);
                    }
                    break;
                case 11200:
                    // Gives back the amounts recorded in ProcessTimePassAttr.
                    int[] cut;
                    if (m_dAttackCut.TryGetValue(model, out cut))
                    {
                        m_cComAttack.Data.AddedPhysics_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedPhysics_Attack + cut[0]);
                        m_cComAttack.Data.AddedMagic_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedMagic_Attack + cut[1]);
                        m_cComAttack.Data.AddedStunt_Attack = (SafeInteger)((int)m_cComAttack.Data.AddedStunt_Attack + cut[2]);
                        m_dAttackCut.Remove(model);
                    }
                    if (m_cUnderAttack != null)
                    {
                        m_cUnderAttack.StopDotEffect(11200);
                    }
                    break;
                case 11300:
                    if (m_cUnderAttack != null)
                    {
                        m_cUnderAttack.StopDotEffect(11300);
                    }
                    break;
                case 19000:
                    if (m_cMove != null)
                    {
                        m_cMove.Display();
                    }
                    break;
            }
        }
        // Removal happens on every path past the time check, so the revert runs once per entry.
        RemoveBuffer(model);
    }

    /// <summary>
    /// Dodge bonus as a whole amount (scale type 1). The float result is cast back to int for the
    /// SafeInteger field.
    /// </summary>
    private void Process120(ModelBuffer model)
    {
        if (m_cUnderAttack != null)
        {
            m_cUnderAttack.Data.AddedDuck = (SafeInteger)(int)AddBufferHelper((int)m_cUnderAttack.Data.AddedDuck, model, 1);
        }
    }

    /// <summary>
    /// Expiry depends on the entry's own IsBufferEnd instead of a time comparison written here.
    /// </summary>
    private void Processing120(ModelBuffer model)
    {
        if (m_cUnderAttack != null && model != null && model.IsBufferEnd)
        {
            m_cUnderAttack.Data.AddedDuck = (SafeInteger)(int)SubBufferHelper((int)m_cUnderAttack.Data.AddedDuck, model, 1);
        }
    }

    /// <summary>
    /// Changes life once, by Param_1 ten-thousandths of Data.Life, and never stores the entry.
    /// </summary>
    private void Process1010(ModelBuffer model)
    {
        if (model != null && m_cUnderAttack != null && model.Param_1 != 0)
        {
            // For example, Data.Life 1000 and Param_1 -5000 give -500.
            int addLife = (int)(m_cUnderAttack.Data.Life * (model.Param_1 / 10000f));
            int newLife = m_cUnderAttack.Life + addLife;
            // Keeps life at least 1. For example, with 30 life the -500 becomes 1 - 30 = -29,
            // leaving exactly 1.
            if (newLife < 1)
            {
                addLife = 1 - m_cUnderAttack.Life;
            }
            m_cUnderAttack.AddLife(addLife, 0);
        }
    }

    /// <summary>
    /// Dodge rate in ten-thousandths (scale type 0). Param_1 300 at Level 1 adds 0.03.
    /// </summary>
    private void Process1200(ModelBuffer model)
    {
        if (m_cUnderAttack != null)
        {
            m_cUnderAttack.m_fDuckPer = AddBufferHelper(m_cUnderAttack.m_fDuckPer, model, 0);
        }
    }

    private void Processing1200(ModelBuffer model)
    {
        if (m_cUnderAttack != null && model != null && model.IsBufferEnd)
        {
            m_cUnderAttack.m_fDuckPer = SubBufferHelper(m_cUnderAttack.m_fDuckPer, model, 0);
        }
    }

    /// <summary>
    /// Critical rate on the attack component, with the same ten-thousandths scale as dodge.
    /// </summary>
    private void Process1300(ModelBuffer model)
    {
        if (m_cComAttack != null)
        {
            m_cComAttack.CAttack.m_fCrtPer = AddBufferHelper(m_cComAttack.CAttack.m_fCrtPer, model, 0);
        }
    }

    private void Processing1300(ModelBuffer model)
    {
        if (m_cComAttack != null && model != null && model.IsBufferEnd)
        {
            m_cComAttack.CAttack.m_fCrtPer = SubBufferHelper(m_cComAttack.CAttack.m_fCrtPer, model, 0);
        }
    }

    /// <summary>
    /// Lowers the cooldown of the skill currently selected by Param_1 × Level. This only works when
    /// a skill is current and has not been marked bUsed yet.
    /// </summary>
    private void Process2030(ModelBuffer model)
    {
        if (model != null && m_cSkill != null && model.Param_1 != 0 && m_cSkill.m_iCurrId > 0)
        {
            ModelSkill skill = m_cSkill.GetMSkill(m_cSkill.m_iCurrId);
            // bUsed is set so that a later 2030 does not lower the same skill's cooldown again.
            if (skill != null && !skill.bUsed)
            {
                skill.bUsed = true;
                skill.ReduceCd += model.Param_1 * model.Level;
                model.BeginTime = UnityEngine.Time.time;
                PushBuffer(model);
            }
        }
    }

    /// <summary>
    /// Only ends the entry. The ReduceCd added by Process2030 is left on the skill.
    /// </summary>
    private void Processing2030(ModelBuffer model)
    {
        if (model != null && UnityEngine.Time.time - model.BeginTime > model.TotalTime())
        {
            RemoveBuffer(model);
        }
    }

    /// <summary>
    /// Resets every skill cooldown and the player's cooldown display at once. The entry is not
    /// stored.
    /// </summary>
    private void Process2040(ModelBuffer model)
    {
        if (model != null)
        {
            if (m_cSkill != null)
            {
                m_cSkill.BrushAllCd();
            }
            PlayerControl playerControl = GetComponent<PlayerControl>();
            if (playerControl != null)
            {
                playerControl.BrushAllCdStick();
            }
        }
    }

    /// <summary>
    /// Starts a damage-over-time effect. The first tick lands now when IsCheck is set or the scene
    /// type is 0, 3 or 4. The entry is stored and its effect played only when the action status is
    /// not 8.
    /// </summary>
    private void Process11100(ModelBuffer model)
    {
        if (model != null && m_cComAttack != null && m_cUnderAttack != null)
        {
            // The scene reference is refreshed here. Processing11100 reads m_sSceneControl later
            // without refreshing it.
            m_sSceneControl = global::SceneControl.mSelf;
            if (model.IsCheck || m_sSceneControl.SceneType == 0 || m_sSceneControl.SceneType == 3 || m_sSceneControl.SceneType == 4)
            {
                PlayDotDamage(model);
            }
            if (m_aActionControl != null && m_aActionControl.CurrStatus != 8)
            {
                // Starts the tick clock, so the next tick comes one Param_2 interval after this
                // one.
                m_fDotBeginTime = UnityEngine.Time.time;
                model.BeginTime = UnityEngine.Time.time;
                m_cUnderAttack.PlayDotEffect(11100, model.Param_3);
                PushBuffer(model);
            }
        }
    }

    /// <summary>
    /// Deals a tick each interval while the entry lasts, then stops its effect and removes it.
    /// </summary>
    private void Processing11100(ModelBuffer model)
    {
        if (model == null)
        {
            return;
        }
        if (UnityEngine.Time.time - model.BeginTime <= model.TotalTime())
        {
            // Same condition as Process11100; when it fails, the timer keeps running but no damage
            // is dealt.
            if (model.IsCheck || m_sSceneControl.SceneType == 0 || m_sSceneControl.SceneType == 3 || m_sSceneControl.SceneType == 4)
            {
                // Param_2 is the tick interval in milliseconds. For example, 500 gives a tick at
                // most every 0.5 s, checked once per frame.
                if (UnityEngine.Time.time - m_fDotBeginTime >= model.Param_2 / 1000f)
                {
                    PlayDotDamage(model);
                    m_fDotBeginTime = UnityEngine.Time.time;
                }
            }
        }
        else
        {
            if (m_cUnderAttack != null)
            {
                m_cUnderAttack.StopDotEffect(11100);
            }
            RemoveBuffer(model);
        }
    }

    /// <summary>
    /// Extends the active entry whose id is Param_2 by adding Param_1 × Level to its AddTime. Does
    /// nothing if no such entry is active, and is never stored itself.
    /// </summary>
    private void Process2050(ModelBuffer model)
    {
        if (model != null && model.Param_1 != 0)
        {
            ModelBuffer target = GetMBuffering(model.Param_2);
            if (target != null)
            {
                // For example, Param_1 2 at Level 3 adds 6 to the target's AddTime.
                target.AddTime += model.Param_1 * model.Level;
            }
        }
    }

    /// <summary>
    /// Calls AddMPlayer with Target and the three params at this object's position and facing.
    /// Needs Param_1 and Param_2 above 0, Param_3 of at least 0, and both scene and action
    /// controls.
    /// </summary>
    private void Process15000(ModelBuffer model)
    {
        if (model != null && model.Param_1 > 0 && model.Param_2 > 0 && model.Param_3 >= 0 && m_sSceneControl != null && m_aActionControl != null)
        {
            m_sSceneControl.AddMPlayer(Target, model.Param_1, model.Param_2, model.Param_3, transform.position, m_aActionControl.CurrDir());
        }
    }

    /// <summary>
    /// Sets the no-effect flag on hits for the entry's duration. Processing16000 clears it on
    /// expiry.
    /// </summary>
    private void Process16000(ModelBuffer model)
    {
        if (model != null && m_cUnderAttack != null)
        {
            m_cUnderAttack.m_bUnderAttackNoEffect = true;
            model.BeginTime = UnityEngine.Time.time;
            PushBuffer(model);
        }
    }

    private void Processing16000(ModelBuffer model)
    {
        if (model != null && UnityEngine.Time.time - model.BeginTime > model.TotalTime())
        {
            if (m_cUnderAttack != null)
            {
                m_cUnderAttack.m_bUnderAttackNoEffect = false;
            }
            RemoveBuffer(model);
        }
    }

    /// <summary>
    /// Hides the object, protects it, and moves it Param_1 along the scene object's facing on x.
    /// The flags are reset on expiry; the move is not undone.
    /// </summary>
    private void Process18000(ModelBuffer model)
    {
        if (model == null)
        {
            return;
        }
        m_sSceneControl = global::SceneControl.mSelf;
        if (m_sSceneControl != null)
        {
            ModelGameObject sceneObject = m_sSceneControl.GetGameObject(SessionId);
            if (sceneObject != null && m_aActionControl != null)
            {
                // Facing is reduced to a sign: x below 0 gives -1, otherwise 1.
                int dir = 1;
                if (sceneObject.CAction.CurrDir().x < 0f)
                {
                    dir = -1;
                }
                sceneObject.Disappear = true;
                sceneObject.CUnderAttack.Protecting = true;
                UnityEngine.Vector3 position = transform.position;
                // The position is clamped by this object's action control before the move and by
                // the scene object's move action control after it.
                position = m_aActionControl.SetStopRange(position);
                position.x += dir * model.Param_1;
                position = sceneObject.CMove.ActionControl.SetStopRange(position);
                transform.position = position;
                model.BeginTime = UnityEngine.Time.time;
                PushBuffer(model);
            }
        }
    }

    /// <summary>
    /// On expiry, Disappear and Protecting are cleared on the scene object and the entry removed,
    /// whether or not the scene object was found.
    /// </summary>
    private void Processing18000(ModelBuffer model)
    {
        if (model != null && UnityEngine.Time.time - model.BeginTime > model.TotalTime())
        {
            m_sSceneControl = global::SceneControl.mSelf;
            if (m_sSceneControl != null)
            {
                ModelGameObject sceneObject = m_sSceneControl.GetGameObject(SessionId);
                if (sceneObject != null)
                {
                    sceneObject.Disappear = false;
                    sceneObject.CUnderAttack.Protecting = false;
                }
            }
            RemoveBuffer(model);
        }
    }

    /// <summary>
    /// Builds a request from an active entry. Time is cast to int, so 2.7 becomes 2, and GetMBuffer
    /// later ignores a Time of 0.
    /// </summary>
    private ModelBufferParams GetModelBufferParam(ModelBuffer model)
    {
        if (model != null)
        {
            return new ModelBufferParams
            {
                EffectId = model.Id,
                IsCheck = model.IsCheck,
                Level = model.Level,
                Time = (int)model.Time,
                Param1 = model.Param_1,
                Param2 = model.Param_2,
                Param3 = model.Param_3
            };
        }
        return null;
    }

    /// <summary>
    /// Takes the scene's template for the effect id and lays the request's values over it. Returns
    /// null when the id is not above 0 or the scene has no template.
    /// </summary>
    private ModelBuffer GetMBuffer(ModelBufferParams bufferParam)
    {
        if (bufferParam != null && bufferParam.EffectId > 0)
        {
            m_sSceneControl = global::SceneControl.mSelf;
            ModelBuffer model = m_sSceneControl.GetMBuffer(bufferParam.EffectId);
            if (model != null)
            {
                // -1 means "keep the template's value" for the three params and Level.
                if (bufferParam.Param1 != -1)
                {
                    model.Param_1 = bufferParam.Param1;
                }
                if (bufferParam.Param2 != -1)
                {
                    model.Param_2 = bufferParam.Param2;
                }
                if (bufferParam.Param3 != -1)
                {
                    model.Param_3 = bufferParam.Param3;
                }
                if (bufferParam.Level != -1)
                {
                    model.Level = bufferParam.Level;
                }
                // Only a positive Time replaces the template duration.
                if (bufferParam.Time > 0)
                {
                    model.Time = bufferParam.Time;
                }
                // IsCheck is always copied, because it has no "keep" value.
                model.IsCheck = bufferParam.IsCheck;
                return model;
            }
        }
        return null;
    }

    /// <summary>
    /// List.Remove removes the first matching reference and does nothing if the entry is not in the
    /// list.
    /// </summary>
    private void RemoveBuffer(ModelBuffer model)
    {
        m_mBuffers.Remove(model);
    }

    /// <summary>
    /// Returns the first active entry with this id, or null. Process2050 uses it to find the entry
    /// to extend.
    /// </summary>
    public ModelBuffer GetMBuffering(int id)
    {
        foreach (ModelBuffer model in m_mBuffers)
        {
            if (model != null && model.Id == id)
            {
                return model;
            }
        }
        return null;
    }

    /// <summary>
    /// Deals one damage tick through DotDamage, using the stored attack session and the current
    /// facing x cast to int.
    /// </summary>
    private void PlayDotDamage(ModelBuffer model)
    {
        if (m_cUnderAttack != null && m_aActionControl != null)
        {
            // A Param_1 of 0 or less still deals 1 damage.
            float damage = model.Param_1 > 0 ? model.Param_1 : 1f;
            m_cUnderAttack.DotDamage(m_attackSession, damage, 3, (int)m_aActionControl.CurrDir().x, 0, E_DamageColorTP.E_FlameColor);
        }
    }

    /// <summary>
    /// Returns the Param_1 of the first active 11300 entry, or 1 if that value is 0 or less.
    /// Returns 0 when no such entry exists or m_cUnderAttack is missing.
    /// </summary>
    public int GetThunderBufferDamage()
    {
        for (int i = 0; i < m_mBuffers.Count; i++)
        {
            if (m_mBuffers[i] != null && m_mBuffers[i].Id == 11300 && m_cUnderAttack != null)
            {
                return m_mBuffers[i].Param_1 > 0 ? m_mBuffers[i].Param_1 : 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Drops all component references, empties the effect list and destroys the GameObject.
    /// </summary>
    public void DestoryAll()
    {
        m_cMove = null;
        m_cComAttack = null;
        m_cSkill = null;
        m_cUnderAttack = null;
        m_cAIControl = null;
        // Entries are cleared without running any revert path, so changes they made to the
        // component data are not undone.
        m_mBuffers.Clear();
        m_cSwoonEffect = null;
        m_SwoonRoot = null;
        UnityEngine.Object.Destroy(gameObject);
    }
}
