/// <summary>
/// Three guide kinds for a scene; SGT_None takes the default value zero.
/// </summary>
public enum SceneGuideType
{
    SGT_None,
    SGT_Quest,
    SGT_Mat
}
