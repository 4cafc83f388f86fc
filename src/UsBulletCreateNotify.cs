using System.Runtime.InteropServices;

/// <summary>
/// A bullet created by another player's attack.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsBulletCreateNotify
{
	public long role_session;
	public int emitterId;
	public long StartSessionID;
	public long attacksession;
}
