using GameFramework;

public class GangSkillData: DBProtoBase
{
}
