/*
 * Keeps one live socket at a time in m_Socket, and every background thread compares its own socket
 * with that field under m_Lock, so a thread left over from an earlier Connect or a DisConnect
 * drops its results without raising events. Messages and state events share one queue, so Update
 * delivers them in arrival order, and a loss event comes after the messages queued before it. Send
 * writes on the caller's thread and reports a failed write through Lost, the same way a failed
 * read is reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;

/// <summary>
/// The client's TCP connection to the game server. Each frame is a 4-byte big-endian length of what
/// follows, a 4-byte big-endian message code and the payload. A reader thread queues what arrives;
/// Update hands messages and connection events on, in order, on the thread that calls it.
/// </summary>
public class CNetWorkGlobal
{
	private class NetStateEvent
	{
		public EClientNetWorkState m_eState;
		public string m_Ip;
		public ushort m_Port;
	}

	/// <summary>
	/// A length field below 4, which leaves no room for the code, or above this 16 MiB cap ends the
	/// connection as lost before any body buffer is allocated.
	/// </summary>
	private const int MAX_FRAME_LENGTH = 16 * 1024 * 1024;

	private readonly object m_Lock = new object();
	private readonly Queue<object> m_RecvQueue = new Queue<object>();
	private Socket m_Socket;
	private bool m_bConnected;
	private bool m_bNoDelay;
	private string m_Ip;
	private ushort m_Port;
	private ILogicHandleMessage m_HandleMessage;
	private dNetWorkStateCallBack m_StateListener;

	/// <summary>
	/// Connects in the background; the outcome reaches the state listener through Update as
	/// E_CNWS_ON_CONNECTED or E_CNWS_ON_CONNECTED_FAILED.
	/// </summary>
	public void Connect(string ip, ushort port)
	{
		// Closing the previous socket also clears the queue, and its reader thread then finds
		// m_Socket changed and exits without raising events.
		DisConnect();
		Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		socket.NoDelay = m_bNoDelay;
		lock (m_Lock)
		{
			m_Socket = socket;
			m_Ip = ip;
			m_Port = port;
		}
		// The thread captures its own socket, ip and port instead of reading the fields, so a
		// later Connect cannot change what this thread works on.
		Thread thread = new Thread(delegate() { RecvLoop(socket, ip, port); });
		thread.IsBackground = true;
		thread.Start();
	}

	public bool IsConnected()
	{
		lock (m_Lock)
		{
			return m_bConnected;
		}
	}

	/// <summary>
	/// Closes the connection on purpose: no state event is raised and messages not yet handed on
	/// are dropped.
	/// </summary>
	public void DisConnect()
	{
		Socket socket;
		lock (m_Lock)
		{
			socket = m_Socket;
			m_Socket = null;
			m_bConnected = false;
			m_RecvQueue.Clear();
		}
		if (socket != null)
		{
			socket.Close();
		}
	}

	public void SetSocketSendNoDeley(bool noDelay)
	{
		// The setting is stored so that sockets made by later Connect calls get it too.
		m_bNoDelay = noDelay;
		lock (m_Lock)
		{
			if (m_Socket != null)
			{
				m_Socket.NoDelay = noDelay;
			}
		}
	}

	public void SendNetEmptyMessage(int opcode)
	{
		Send(opcode, new byte[0]);
	}

	public void SendNetMessage<T>(int opcode, T msg)
	{
		MemoryStream stream = new MemoryStream();
		Serializer.Serialize<T>(stream, msg);
		Send(opcode, stream.ToArray());
	}

	/// <summary>
	/// A message for the server to pass on: the inner code, in the machine's byte order as the
	/// receiving HandleRoomBroadcast reads it, followed by the inner payload.
	/// </summary>
	public void SendNetMessage(int opcode, int innerOpcode, byte[] payload)
	{
		byte[] body = new byte[4 + payload.Length];
		Buffer.BlockCopy(BitConverter.GetBytes(innerOpcode), 0, body, 0, 4);
		Buffer.BlockCopy(payload, 0, body, 4, payload.Length);
		Send(opcode, body);
	}

	public void RegisterHandleMessageClient(ILogicHandleMessage handleMessage)
	{
		m_HandleMessage = handleMessage;
	}

	public void RegisterNetWorkStateLister(dNetWorkStateCallBack listener)
	{
		m_StateListener = listener;
	}

	public void Update()
	{
		while (true)
		{
			object item;
			lock (m_Lock)
			{
				if (m_RecvQueue.Count == 0)
				{
					return;
				}
				item = m_RecvQueue.Dequeue();
			}
			// Anything in the queue that is not a CNetRecvMsg is a NetStateEvent put there by
			// Enqueue. Handlers run outside the lock, so the reader thread can keep queueing
			// meanwhile.
			CNetRecvMsg msg = item as CNetRecvMsg;
			if (msg != null)
			{
				if (m_HandleMessage != null)
				{
					m_HandleMessage.HandleMessage(msg);
				}
			}
			else
			{
				NetStateEvent stateEvent = (NetStateEvent)item;
				if (m_StateListener != null)
				{
					m_StateListener(stateEvent.m_eState, stateEvent.m_Ip, stateEvent.m_Port);
				}
			}
		}
	}

	private void Send(int opcode, byte[] payload)
	{
		Socket socket;
		lock (m_Lock)
		{
			// Before the connect succeeds, or after a loss, the message is dropped without an
			// error.
			socket = m_bConnected ? m_Socket : null;
		}
		if (socket == null)
		{
			return;
		}
		byte[] frame = new byte[8 + payload.Length];
		// The length counts the code plus the payload but not itself. A 10-byte payload gives
		// length 14 and an 18-byte frame.
		WriteInt32BigEndian(frame, 0, 4 + payload.Length);
		WriteInt32BigEndian(frame, 4, opcode);
		Buffer.BlockCopy(payload, 0, frame, 8, payload.Length);
		try
		{
			socket.Send(frame);
		}
		catch (Exception)
		{
			Lost(socket);
		}
	}

	private void RecvLoop(Socket socket, string ip, ushort port)
	{
		try
		{
			socket.Connect(ip, port);
		}
		catch (Exception)
		{
			lock (m_Lock)
			{
				// Only the current socket reports a failure. A socket already replaced by a later
				// Connect or DisConnect fails silently.
				if (m_Socket == socket)
				{
					m_Socket = null;
					Enqueue(EClientNetWorkState.E_CNWS_ON_CONNECTED_FAILED, ip, port);
				}
			}
			socket.Close();
			return;
		}
		lock (m_Lock)
		{
			if (m_Socket != socket)
			{
				socket.Close();
				return;
			}
			m_bConnected = true;
			Enqueue(EClientNetWorkState.E_CNWS_ON_CONNECTED, ip, port);
		}
		byte[] header = new byte[4];
		try
		{
			while (true)
			{
				ReadFully(socket, header, 4);
				int length = ReadInt32BigEndian(header, 0);
				if (length < 4 || length > MAX_FRAME_LENGTH)
				{
					break;
				}
				byte[] body = new byte[length];
				ReadFully(socket, body, length);
				CNetRecvMsg msg = new CNetRecvMsg();
				msg.m_nMsgID = ReadInt32BigEndian(body, 0);
				// A frame of length 4 gives an empty payload stream.
				msg.m_DataMsg = new MemoryStream(length - 4);
				msg.m_DataMsg.Write(body, 4, length - 4);
				msg.m_DataMsg.Position = 0;
				lock (m_Lock)
				{
					// A socket swapped out while a frame was being read returns without calling
					// Lost, so no disconnect event is raised for it.
					if (m_Socket != socket)
					{
						return;
					}
					m_RecvQueue.Enqueue(msg);
				}
			}
		}
		catch (Exception)
		{
		}
		// This is reached on a bad length, a peer close or any receive exception, and each of them
		// is reported as E_CNWS_ON_DISCONNECTED.
		Lost(socket);
	}

	private void Lost(Socket socket)
	{
		lock (m_Lock)
		{
			if (m_Socket != socket)
			{
				return;
			}
			m_Socket = null;
			m_bConnected = false;
			// The stored address belongs to this socket, because m_Socket still equals it at this
			// point.
			Enqueue(EClientNetWorkState.E_CNWS_ON_DISCONNECTED, m_Ip, m_Port);
		}
		socket.Close();
	}

	private void Enqueue(EClientNetWorkState state, string ip, ushort port)
	{
		NetStateEvent stateEvent = new NetStateEvent();
		stateEvent.m_eState = state;
		stateEvent.m_Ip = ip;
		stateEvent.m_Port = port;
		m_RecvQueue.Enqueue(stateEvent);
	}

	private static void ReadFully(Socket socket, byte[] buffer, int count)
	{
		int read = 0;
		while (read < count)
		{
			int n = socket.Receive(buffer, read, count - read, SocketFlags.None);
			// Receive returns 0 when the peer has closed. Throwing here sends that case down the
			// same loss path as a socket error.
			if (n <= 0)
			{
				throw new IOException("connection closed");
			}
			read += n;
		}
	}

	private static int ReadInt32BigEndian(byte[] buffer, int offset)
	{
		// The bytes 00 00 00 0E read as 14. A first byte of 0x80 or more gives a negative int,
		// which the length check in RecvLoop rejects.
		return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
	}

	private static void WriteInt32BigEndian(byte[] buffer, int offset, int value)
	{
		buffer[offset] = (byte)(value >> 24);
		buffer[offset + 1] = (byte)(value >> 16);
		buffer[offset + 2] = (byte)(value >> 8);
		buffer[offset + 3] = (byte)value;
	}
}
