using System.Runtime.InteropServices;

/// <summary>
/// A player's position on entering the next scene.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPvePosition
{
	public long session;
	public int scene_id;
	public UsVector3 position;
}
