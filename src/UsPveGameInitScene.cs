using System.Runtime.InteropServices;

/// <summary>
/// The scene order a shared scene starts at.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveGameInitScene
{
	public int order_id;
}
