/// <summary>
/// Cross type that ends an attack order: the teleport (ECrossType.E_CHUANSONG).
/// </summary>
public enum V_PassCross
{
    E_PASSCROSS_WIN = ECrossType.E_CHUANSONG
}
