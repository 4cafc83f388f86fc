/// <summary>
/// Kind of ghost chosen on the ghost screen (GhostManager.m_selectType).
/// </summary>
public enum GS_Type
{
}
