using System.Runtime.InteropServices;

/// <summary>
/// The end of a shared scene.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveEnd
{
	public int result;
	public int star;
	public int time;
	public int death_monster;
}
