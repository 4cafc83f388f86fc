using System;
using System.Runtime.InteropServices;

/// <summary>
/// Copies the raw Us* structs to and from message bytes, field by field in declaration order with
/// no padding, in the machine's byte order.
/// </summary>
public static class UsStructTo
{
	/// <summary>
	/// Bytes missing at the end of a short buffer read as zero.
	/// </summary>
	public static object BytesToStuct(byte[] bytes, Type type)
	{
		int size = Marshal.SizeOf(type);
		byte[] data = new byte[size];
		Buffer.BlockCopy(bytes, 0, data, 0, Math.Min(size, bytes.Length));
		GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
		try
		{
			return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), type);
		}
		finally
		{
			handle.Free();
		}
	}

	public static byte[] StructToBytes(object structure)
	{
		byte[] data = new byte[Marshal.SizeOf(structure)];
		GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
		try
		{
			Marshal.StructureToPtr(structure, handle.AddrOfPinnedObject(), false);
		}
		finally
		{
			handle.Free();
		}
		return data;
	}
}
