using UnityEngine;

/// <summary>
/// Small helpers shared by the screens.
/// </summary>
public class Helper
{
    /// <summary>
    /// The sound effect volume of the system settings.
    /// </summary>
    public static float GetMusicEffectVal()
    {
        return Singleton<Client>.Instance.systemConfig.Volume;
    }

    public static void SetGameObjVisible(GameObject obj, bool visible)
    {
        if (obj != null)
        {
            obj.SetActive(visible);
        }
    }

    /// <summary>
    /// Calls SetActive only when the object's own active flag differs, so OnEnable/OnDisable do
    /// not run again for an object already in that state.
    /// </summary>
    public static void SetGameObjVisibleIfNot(GameObject obj, bool visible)
    {
        if (obj != null && obj.activeSelf != visible)
        {
            obj.SetActive(visible);
        }
    }
}
