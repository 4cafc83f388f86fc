using System.Collections.Generic;

/// <summary>
/// The god weapon the player is looking at on the god weapon screens, and the weapons the role has
/// opened.
/// </summary>
public class GodWeaponManager
{
    private int m_CurWeaponID;
    private List<int> m_OpenWeapons = new List<int>();

    public GodWeaponManager()
    {
    }

    public int CurWeaponID
    {
        get { return m_CurWeaponID; }
        set { m_CurWeaponID = value; }
    }

    public void InitWeaponList(List<int> openWeapons)
    {
        m_OpenWeapons = new List<int>(openWeapons);
    }

    /// <summary>
    /// Whether the weapon is open, as a weapon slot (WeaponUI.SetData) shows it.
    /// </summary>
    public bool IsOpen(int weaponID)
    {
        return m_OpenWeapons.Contains(weaponID);
    }
}
