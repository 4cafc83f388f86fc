/// <summary>
/// The god weapon the player is looking at on the god weapon screens.
/// </summary>
public class GodWeaponManager
{
    private int m_CurWeaponID;

    public GodWeaponManager()
    {
    }

    public int CurWeaponID
    {
        get { return m_CurWeaponID; }
        set { m_CurWeaponID = value; }
    }
}
