using System.Runtime.InteropServices;

/// <summary>
/// A crossing opened in a shared scene.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveCross
{
	public int id;
	public long session;
	public int order_id;
	public UsVector3 position;
	public int out_type;
	public int dir;
	public float zoom;
	public int count;
}
