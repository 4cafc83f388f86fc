/// <summary>
/// MoveControl.Target of a unit of the players' side, whose Target names the side it attacks (the
/// enemies); the value is ETargetType's.
/// </summary>
public enum UnitTarget
{
    Friend = ETargetType.E_ENEMY
}
