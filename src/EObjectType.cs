/// <summary>
/// Type column of the monsters table beyond EPlayerType's role, monster and boss (1-3).
/// </summary>
public enum EObjectType
{
    E_OT_NPC = 4,
    E_OT_OBJECT = 5
}
