public partial class QuestUI
{
    /// <summary>
    /// Fold state of a row of the quest lists (QuestItem, and QuestDailyItem through
    /// "using static QuestUI"): shrinked, growing, grown, shrinking.
    /// </summary>
    public enum ItemPaddingState
    {
        Shrinked,
        Padding,
        Padded,
        Shrinking
    }
}
