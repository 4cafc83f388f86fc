using UnityEngine;

/// <summary>
/// One queued attack of AttackControl: the action to play, its status and type, the bullet
/// emitter, end effect, buffs, lunge and hit pause, and the handlers called at its start and end.
/// </summary>
public class ModelAttackCommand
{
    public delegate void DHandler(float dis, string state, Vector3 dir);
    public delegate void DHandlerVoid();

    public string Action;
    public bool AttackCheck;
    public int AttackType;
    public int AttackStatus;
    public int EndEffectId;
    public int EmitterId;
    public int Level;
    public bool IsMove;
    public float MoveDis;
    public ModelBufferParams Buffer1;
    public ModelBufferParams Buffer2;
    public ModelBufferParams Buffer3;
    public bool IsPause;
    public float PauseTime;
    public Vector3 Dir;
    public DHandler AttackStartHandler;
    public DHandlerVoid AttackEndHandler;

    public ModelAttackCommand()
    {
    }
}
