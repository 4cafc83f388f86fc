using System.Runtime.InteropServices;

/// <summary>
/// A room member's ping in milliseconds.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPingNotify
{
	public int time;
	public long role_id;
}
