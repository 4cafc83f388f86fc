using System.Runtime.InteropServices;

/// <summary>
/// A monster brushed into a shared scene.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveAddMonster
{
	public int brush_monster_index;
	public long session;
	public int model_id;
	public int order_id;
	public long target_session;
	public UsVector3 position;
	public int dir;
}
