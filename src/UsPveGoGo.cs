using System.Runtime.InteropServices;

/// <summary>
/// The scene order the players move on to.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveGoGo
{
	public int scene_order;
}
