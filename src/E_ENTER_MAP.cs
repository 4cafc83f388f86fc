/// <summary>
/// E_EMAP_NEXT_SCENE is the enter_scene of the cross that ends a scene (EV_SCENE_MONSTER.E_SSM_E_MAX),
/// E_EMAP_CHANGE_SCENE the cross type of a teleport (ECrossType.E_CHUANSONG).
/// </summary>
public enum E_ENTER_MAP
{
    E_EMAP_NEXT_SCENE = EV_SCENE_MONSTER.E_SSM_E_MAX,
    E_EMAP_CHANGE_SCENE = ECrossType.E_CHUANSONG
}
