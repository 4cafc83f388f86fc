using System.Runtime.InteropServices;

/// <summary>
/// Up to six buffs put on one model; number says how many slots are used.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct NewUsBuffers
{
	public long session_id;
	public int number;
	public UsBuffer buffer0;
	public UsBuffer buffer1;
	public UsBuffer buffer2;
	public UsBuffer buffer3;
	public UsBuffer buffer4;
	public UsBuffer buffer5;
}
