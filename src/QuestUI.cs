using UnityEngine;

/// <summary>
/// The quest screen; its rows (QuestItem, QuestDailyItem) report their size changes through these
/// delegates.
/// </summary>
public partial class QuestUI : MonoBehaviour
{
    public delegate void QuestItemSizeChanging(LKUITableViewCell cell);
    public delegate void QuestItemDisable(LKUITableViewCell cell);
    public delegate void QuestItemOnPadded(LKUITableViewCell cell);
    public delegate void QuestItemOnShrinked(LKUITableViewCell cell);
}
