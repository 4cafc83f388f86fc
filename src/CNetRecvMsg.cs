using System.IO;
using ProtoBuf;

/// <summary>
/// One message from the server: its code and its payload.
/// </summary>
public class CNetRecvMsg
{
	public int m_nMsgID;
	public MemoryStream m_DataMsg;

	public T DeSerializeProtocol<T>()
	{
		m_DataMsg.Position = 0;
		return Serializer.Deserialize<T>(m_DataMsg);
	}
}
