
/// <summary>
/// Derives from DBProtoBase without adding any members of its own.
/// </summary>
public class GangSkillData: DBProtoBase
{
}
