/// <summary>
/// Enter type for CrossControl.Enter that places a cross at its row and column; CrossControl acts
/// only on a type above 0, so it is ECrossEnterType.E_LOCATION.
/// </summary>
public enum ECrossMoveType
{
    E_PASSCROSS_NONE = ECrossEnterType.E_LOCATION
}
