/// <summary>
/// Part argument of SceneControl.GetEquipName: 0 body, 1 weapon.
/// </summary>
public enum E_GAMEOBJ_PREFAB
{
    E_GP_BODY = 0,
    E_GP_WEAPON = 1
}
