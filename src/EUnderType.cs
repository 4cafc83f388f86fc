/// <summary>
/// Kinds of action that trigger a custom event.
/// </summary>
public class EUnderType
{
    //普通攻击
    public const int E_COMMON = 0;
    //主动技能
    public const int E_SKILL = 1;
    //AI自动寻路攻击
    public const int E_AI_ATTACK = 2;
    //无
    public const int E_NO = 3;
}
