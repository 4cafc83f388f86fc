/// <summary>
/// Argument of Client.DoRefreshPetSkillActiveUI: SkillActiveUI treats 2 as the batch and 3 as a
/// wish update.
/// </summary>
public enum ePetSkillActiveOpType
{
    E_ACTIVE_SKILL = 1,
    E_ACTIVE_SKILL_BATCH = 2,
    E_SKILL_WISH = 3
}
