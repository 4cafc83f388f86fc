using System.Runtime.InteropServices;

/// <summary>
/// The scene order a player has left.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveSetRange
{
	public long session;
	public int scene_order;
}
