/// <summary>
/// The package may hold the resources only up to a role level (the platform config's
/// "ResourceFilterLevel", 0 for all). A role above that level needs the full resources:
/// IsNeedUpdate, and resouceFilterReload when a level change makes it so.
/// </summary>
public class RFVersionManager
{
    public delegate void OnRFReload();

    static RFVersionManager m_Shared;

    public event OnRFReload resouceFilterReload;

    int m_nRoleLevel = -1;
    bool m_bNeedUpdate;

    public static RFVersionManager SharedInstance()
    {
        if (m_Shared == null)
        {
            m_Shared = new RFVersionManager();
        }
        return m_Shared;
    }

    public bool IsNeedUpdate
    {
        get { return m_bNeedUpdate; }
    }

    /// <summary>
    /// The first level given only sets IsNeedUpdate; a later level that first needs the update
    /// raises resouceFilterReload.
    /// </summary>
    public void OnRoleLevelInitOrChanged(int level)
    {
        int filterLevel = PlatformSDKConfig.SharedInstance().GetIntConfig("ResourceFilterLevel", 0);
        bool needUpdate = filterLevel > 0 && level > filterLevel;
        bool changed = m_nRoleLevel >= 0 && level != m_nRoleLevel;
        bool raise = changed && needUpdate && !m_bNeedUpdate;
        m_nRoleLevel = level;
        m_bNeedUpdate = needUpdate;
        if (raise && resouceFilterReload != null)
        {
            resouceFilterReload();
        }
    }
}
