using System.Runtime.InteropServices;

/// <summary>
/// A position inside the raw Us* structs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsVector3
{
	public float x;
	public float y;
	public float z;
}
