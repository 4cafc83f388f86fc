using System.Runtime.InteropServices;

/// <summary>
/// One buff inside NewUsBuffers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsBuffer
{
	public int Effect_Id;
	public int Level;
	public int Param1;
	public int Param2;
	public int Param3;
	public int Time;
}
