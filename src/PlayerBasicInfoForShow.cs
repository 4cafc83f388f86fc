/// <summary>
/// What the player info window shows about another player, as the friend list hands it over.
/// </summary>
public class PlayerBasicInfoForShow
{
    private long m_RoleId;
    private int m_Level;
    private string m_Name;
    private string m_Profession;
    /// <summary>
    /// Kept beside m_Level as a string the caller gives; nothing here derives one from the other.
    /// </summary>
    private string m_LevelText;
    private string m_Group;
    private bool m_Online;
    private bool m_IsFriend;

    /// <summary>
    /// This is the only setter, so the properties return what the last call gave, or 0, null and
    /// false before the first call.
    /// </summary>
    public void SetData(long roleId, int level, string name, string profession, string levelText, string group, bool online, bool isFriend)
    {
        m_RoleId = roleId;
        m_Level = level;
        m_Name = name;
        m_Profession = profession;
        m_LevelText = levelText;
        m_Group = group;
        m_Online = online;
        m_IsFriend = isFriend;
    }

    public long RoleId
    {
        get { return m_RoleId; }
    }

    public int Level
    {
        get { return m_Level; }
    }

    public string Name
    {
        get { return m_Name; }
    }

    public string Profession
    {
        get { return m_Profession; }
    }

    public string LevelText
    {
        get { return m_LevelText; }
    }

    public string Group
    {
        get { return m_Group; }
    }

    public bool Online
    {
        get { return m_Online; }
    }

    public bool IsFriend
    {
        get { return m_IsFriend; }
    }
}
