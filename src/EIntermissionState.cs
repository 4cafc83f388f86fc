/// <summary>
/// 过场状态
/// </summary>
public class EIntermissionState
{
    /// <summary>
    /// Values for the intermission state.
    /// </summary>
    public const int E_MOVE = 1;            //移动
    public const int E_INTERMISSION = 2;    //过场
}
