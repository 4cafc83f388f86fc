using UnityEngine;

/// <summary>
/// Where a big UI texture (a path such as "UITexture/GVG/map01.jpg") lives: packaged in the app's
/// StreamingAssets, and copied into the bundle cache under "StreamingAssets/" once read.
/// </summary>
public class UIPathManager
{
    /// <summary>
    /// The texture's name relative to the bundle cache folder.
    /// </summary>
    public static string GetUITextureAssetNameInAssetbunlde(string path)
    {
        return "StreamingAssets/" + path;
    }

    public static string GetCacheStreamAssetPath(string path)
    {
        return GameDefine.BUNDLE_LOCAL_CACHE_PATH + GetUITextureAssetNameInAssetbunlde(path);
    }

    /// <summary>
    /// The WWW address of the packaged copy: inside the APK on Android, beside the data folder
    /// elsewhere.
    /// </summary>
    public static string GetLocalStreamingAssetTexturePath(string path)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return "jar:file://" + Application.dataPath + "!/assets/" + path;
        }
        return "file://" + Application.dataPath + "/StreamingAssets/" + path;
    }
}
