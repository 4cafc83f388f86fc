using System.Runtime.InteropServices;

/// <summary>
/// A crossing cleared by a target.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveClearCross
{
	public int id;
	public long session;
	public long target_session;
}
