/// <summary>
/// MoveControl.Target of the players' side; the value is ETargetType's.
/// </summary>
public enum UnitTarget
{
    Friend = ETargetType.E_FRIEND
}
