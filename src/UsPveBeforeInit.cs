using System.Runtime.InteropServices;

/// <summary>
/// An object placed before a scene starts: type 2 is a crossing, 3 a trap, anything else a monster.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveBeforeInit
{
	public int type;
	public int id;
	public int order_id;
	public long session;
	public UsVector3 position;
	public int out_type;
	public int dir;
	public float zoom;
	public int next_scene;
}
