/*
 * Holds a three-part version number, parses it from dotted text and orders versions by Main, then
 * Sub, then Tiny. The comparison operators compare fields, while Equals and GetHashCode keep
 * reference identity.
 */
using System;

public class GameVersion
{
	public int Main;
	public int Sub;
	public int Tiny;
	public GameVersion(GameVersion gam)
	{
		Main = gam.Main;
		Sub = gam.Sub;
		Tiny = gam.Tiny;
	}
	public GameVersion()
	{
	}
	/// <summary>
	/// Only text with exactly three dot-separated parts is parsed, e.g. "1.4.2" gives 1.4.2. "1.4"
	/// leaves 0.0.0, and a non-numeric part makes Convert.ToInt32 throw.
	/// </summary>
	public static GameVersion AnalyseVersion(String version)
	{
		GameVersion gameversion = new GameVersion();
		string[] sl = version.Split('.');
		if (sl.Length == 3)
		{
			gameversion.Main = Convert.ToInt32(sl[0]);
			gameversion.Sub	= Convert.ToInt32(sl[1]);
			gameversion.Tiny = Convert.ToInt32(sl[2]);
		}
		return gameversion;
	}

	/// <summary>
	/// Compares only Main and Sub, so 2.3.9 against 2.3.1 returns false, as does an equal pair.
	/// </summary>
	public bool IsClientVersionLarger(GameVersion version)
	{
		if (this.Main > version.Main) return true;
		if (this.Main < version.Main) return false;

		if (this.Sub > version.Sub) return true;
		if (this.Sub < version.Sub) return false;

		return false;
	}

	public override bool Equals(object obj)
	{
		return (object)this == obj;
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
	
	public override string ToString()
	{
		return Main.ToString() + "." + Sub.ToString() + "." + Tiny.ToString();
	}
	
	public static bool operator > (GameVersion gv0, GameVersion gv1)
	{
		if (gv0.Main > gv1.Main) return true;
		if (gv0.Main < gv1.Main) return false;
		
		if (gv0.Sub > gv1.Sub) return true;
		if (gv0.Sub < gv1.Sub) return false;
		
		if (gv0.Tiny > gv1.Tiny) return true;
		return false;
	}
	
	public static bool operator == (GameVersion gv0, GameVersion gv1)
	{
		return gv0.Main == gv1.Main && gv0.Sub == gv1.Sub && gv0.Tiny == gv1.Tiny;
	}

	public static bool operator != (GameVersion gv0, GameVersion gv1)
	{
		return !(gv0 == gv1);
	}

	/// <summary>
	/// Derived from &gt; and ==: 1.2.3 &lt; 1.2.4 because neither of those holds.
	/// </summary>
	public static bool operator < (GameVersion gv0, GameVersion gv1)
	{
		return !(gv0 > gv1) && !(gv0 == gv1);
	}
}
