/// <summary>
/// 引导表
/// </summary>
public class WDB_GuideField
{
    public static readonly int Id;
    public static readonly int Trigger;
    public static readonly int TriggerParam;
    public static readonly int FinishableQuest; // 可完成的任务
    public static readonly int PopUp;//　可弹出的窗口
    public static readonly int Extra;// 额外的条件
    public static readonly int GuideHint;

    /// <summary>
    /// Runs once, before the first use of any field; if CDataMgr.Guide is null then, all seven
    /// fields keep 0 for the rest of the run, because a static constructor does not run again.
    /// </summary>
    static WDB_GuideField()
    {
        WDBData Data = CDataMgr.Guide;
        if (null != Data)
        {
            // Id is the only field whose name differs from its column, 'ID'.
            Data.GetFieldByName("ID", out Id);
            Data.GetFieldByName("Trigger", out Trigger);
            Data.GetFieldByName("TriggerParam", out TriggerParam);
            Data.GetFieldByName("FinishableQuest", out FinishableQuest);
            Data.GetFieldByName("PopUp", out PopUp);
            Data.GetFieldByName("Extra", out Extra);
            Data.GetFieldByName("GuideHint", out GuideHint);
        }
    }
}
