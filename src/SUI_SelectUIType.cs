/// <summary>
/// Which ghost screen is chosen; values count up from zero in the order listed.
/// </summary>
public enum SUI_SelectUIType
{
    SUI_GhostDetailUI,
    SUI_GhostHeritageUI,
    SUI_GhostTameUI,
    SUI_GhostAccretaUI,
    SUI_GhostMergeUI
}
