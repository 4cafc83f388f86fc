/*
 * Turns one emitter row into bullets placed in the scene. CreatEmitter looks up the emitter,
 * shifts the attacker's point by the emitter's offsets, then calls Fire twice: once for the first
 * bullet kind and once for the second. The count of bullets already fired passes from the first
 * call to the second, so the angles of both kinds form one fan. The ref startSessionId is shared
 * with the caller and moves past every id handed out. The scene reference is fetched lazily
 * through the Scene property, so calls still work after DestoryAll.
 */
using UnityEngine;

/// <summary>
/// Fires the bullets of an emitter row: Count_1 bullets of kind A and Count_2 of kind B from the
/// emitter's offset point, fanned out from Angle by Angle_Reduce each, each bullet taking the next
/// bullet session id.
/// </summary>
public class EmitterControl
{
    private SceneControl m_sSceneControl;

    public EmitterControl()
    {
    }

    public void Init()
    {
        m_sSceneControl = SceneControl.mSelf;
    }

    public ModelEmitter GetMEmitter(int id)
    {
        // The Scene getter has already tried SceneControl.mSelf again, so null here means there is
        // no scene at all.
        if (Scene == null)
        {
            return null;
        }
        return Scene.GetMEmitter(id);
    }

    public ModelBullet GetMBullet1(int id)
    {
        if (Scene == null)
        {
            return null;
        }
        return Scene.GetMBullet(id);
    }

    public ModelBullet GetMBullet2(int id)
    {
        if (Scene == null)
        {
            return null;
        }
        return Scene.GetMBullet(id);
    }

    public void CreatEmitter(long attackSession, int target, int attackType, int dir, int emitterId, float x, float y, float depth, int level,
        float damage, float addDamage, float uaMoveDis, bool isCheck, AttackControl cattack, ModelGameObject targetObj, ref long startSessionId)
    {
        ModelEmitter emitter = GetMEmitter(emitterId);
        if (emitter == null)
        {
            return;
        }
        // Only the x offset follows the facing; with x 100 and X_Dis 20, dir 1 gives 120 and dir
        // -1 gives 80.
        float startX = x + dir * emitter.X_Dis;
        float startY = y + emitter.Y_Dis;
        // Depth gets the same Y_Dis shift as y.
        float startDepth = depth + emitter.Y_Dis;
        int fired = 0;
        // The returned count seeds the second kind, so its first bullet takes the next angle of
        // the fan instead of starting again at Angle.
        fired = Fire(GetMBullet1(emitter.Bullet_Id_1), emitter.Count_1, fired, emitter, attackSession, target, attackType, dir, startX, startY, startDepth,
            level, damage, addDamage, uaMoveDis, isCheck, cattack, targetObj, ref startSessionId);
        Fire(GetMBullet2(emitter.Bullet_Id_2), emitter.Count_2, fired, emitter, attackSession, target, attackType, dir, startX, startY, startDepth,
            level, damage, addDamage, uaMoveDis, isCheck, cattack, targetObj, ref startSessionId);
    }

    /// <summary>
    /// Drops the scene reference; the bullets already fired finish on their own.
    /// </summary>
    public void DestoryAll()
    {
        // The Scene getter fetches SceneControl.mSelf again on its next use, so later CreatEmitter
        // calls still fire.
        m_sSceneControl = null;
    }

    private SceneControl Scene
    {
        get
        {
            if (m_sSceneControl == null)
            {
                m_sSceneControl = SceneControl.mSelf;
            }
            return m_sSceneControl;
        }
    }

    private int Fire(ModelBullet model, int count, int fired, ModelEmitter emitter, long attackSession, int target, int attackType, int dir,
        float x, float y, float depth, int level, float damage, float addDamage, float uaMoveDis, bool isCheck, AttackControl cattack,
        ModelGameObject targetObj, ref long startSessionId)
    {
        // A kind whose id has no bullet row fires nothing and leaves both the fan count and the
        // session id unchanged.
        if (model == null)
        {
            return fired;
        }
        // A count of 0 or below still fires one bullet.
        if (count <= 0)
        {
            count = 1;
        }
        for (int i = 0; i < count; i++)
        {
            BulletControl bullet = Scene.GetCBullet(model.Effect_Name);
            if (bullet == null)
            {
                // A bullet the scene cannot supply takes no session id and no angle, so the next
                // bullet fills its place in the fan.
                continue;
            }
            bullet.SessionId = startSessionId;
            // Ids are consecutive, and the caller's counter ends one past the last id used.
            startSessionId++;
            // With Angle 30, Angle_Reduce 10, Count_1 2 and Count_2 1, the first kind flies at 30
            // and 20 and the second kind at 10.
            float angle = emitter.Angle - fired * emitter.Angle_Reduce;
            bullet.CreateBullet(attackSession, model, target, attackType, level, dir, x, y, depth, isCheck, damage, addDamage, emitter.Speed, angle,
                uaMoveDis, targetObj, BufferParams(model.Buffer_1, model.Param_1_1, model.Param_1_2, model.Param_1_3, level),
                BufferParams(model.Buffer_2, model.Param_2_1, model.Param_2_2, model.Param_2_3, level),
                BufferParams(model.Buffer_3, model.Param_3_1, model.Param_3_2, model.Param_3_3, level), cattack);
            fired++;
        }
        return fired;
    }

    private static ModelBufferParams BufferParams(int effectId, int param1, int param2, int param3, int level)
    {
        // An effect id of 0 or below means that buffer slot is empty, and CreateBullet receives
        // null for it.
        if (effectId <= 0)
        {
            return null;
        }
        ModelBufferParams buffer = new ModelBufferParams();
        buffer.EffectId = effectId;
        buffer.Param1 = param1;
        buffer.Param2 = param2;
        buffer.Param3 = param3;
        buffer.Level = level;
        return buffer;
    }
}
