/// <summary>
/// The enter_scene field of a cross in a scene file; the values are ECrossEnterType's.
/// </summary>
public enum EV_SCENE_MONSTER
{
    E_SSM_E_AUTO_OPEN = ECrossEnterType.E_LOCATION,
    E_SSM_E_ENTER_OPEN = ECrossEnterType.E_MOVE,
    E_SSM_E_LEFT_RIGHT = ECrossEnterType.E_BEFORE,
    E_SSM_E_MAX = ECrossEnterType.E_END
}
