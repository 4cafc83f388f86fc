// Stand-in for the game's server: listens on 127.0.0.1, speaks the client's framing (4-byte
// big-endian length of what follows, 4-byte big-endian opcode, payload), prints every request and
// answers it from a reply script. It keeps no game state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using ProtoBuf;

namespace GameServer
{
	public class Server
	{
		private readonly ReplyScript m_Script;
		private readonly TextWriter m_Log;
		private readonly Protocol m_Protocol = new Protocol();
		private readonly TcpListener m_Listener;
		private readonly List<TcpClient> m_Clients = new List<TcpClient>();

		/// <summary>
		/// Port 0 takes a free port; Port tells which once started.
		/// </summary>
		public Server(int port, ReplyScript script, TextWriter log)
		{
			m_Script = script;
			m_Log = log;
			m_Listener = new TcpListener(IPAddress.Loopback, port);
		}

		public int Port
		{
			get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			m_Listener.Start();
			Thread thread = new Thread(AcceptLoop);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			m_Listener.Stop();
			lock (m_Clients)
			{
				foreach (TcpClient client in m_Clients)
				{
					client.Close();
				}
				m_Clients.Clear();
			}
		}

		private void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient client = m_Listener.AcceptTcpClient();
					lock (m_Clients)
					{
						m_Clients.Add(client);
					}
					Log("client connected from " + client.Client.RemoteEndPoint);
					Thread thread = new Thread(delegate() { Serve(client); });
					thread.IsBackground = true;
					thread.Start();
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			catch (InvalidOperationException)
			{
			}
		}

		private void Serve(TcpClient client)
		{
			NetworkStream stream = client.GetStream();
			byte[] header = new byte[4];
			try
			{
				while (ReadFully(stream, header))
				{
					int length = ReadInt32BigEndian(header, 0);
					if (length < 4)
					{
						break;
					}
					byte[] body = new byte[length];
					if (!ReadFully(stream, body))
					{
						break;
					}
					byte[] payload = new byte[length - 4];
					Buffer.BlockCopy(body, 4, payload, 0, payload.Length);
					Answer(stream, ReadInt32BigEndian(body, 0), payload);
				}
			}
			catch (IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			lock (m_Clients)
			{
				m_Clients.Remove(client);
			}
			client.Close();
			Log("client disconnected");
		}

		private void Answer(NetworkStream stream, int opcode, byte[] payload)
		{
			string name = m_Protocol.RequestName(opcode);
			object request = null;
			string fields = payload.Length + " bytes";
			try
			{
				string typeName = m_Script.GetRequestType(name);
				Type type = typeName != null ? m_Protocol.MessageType(typeName) : m_Protocol.RequestType(name);
				if (type != null)
				{
					request = Serializer.NonGeneric.Deserialize(type, new MemoryStream(payload));
					fields = type.Name + " " + JsonSerializer.Serialize(request, type);
				}
			}
			catch (Exception e)
			{
				fields += " (" + e.Message + ")";
			}
			Log(string.Format("{0} ({1}) {2}", name, opcode, fields));
			foreach (ReplyScript.Reply reply in m_Script.GetReplies(name))
			{
				try
				{
					MemoryStream body = new MemoryStream();
					if (reply.m_TypeName != "-")
					{
						Type replyType = m_Protocol.MessageType(reply.m_TypeName);
						using (JsonDocument json = JsonDocument.Parse(reply.m_Json))
						{
							Serializer.NonGeneric.Serialize(body, m_Protocol.Build(replyType, json.RootElement, request));
						}
					}
					Send(stream, m_Protocol.ReplyCode(reply.m_Opcode), body.ToArray());
					Log(string.Format("  -> {0} {1}", reply.m_Opcode, reply.m_TypeName));
				}
				catch (Exception e)
				{
					if (e is IOException)
					{
						throw;
					}
					Log(string.Format("  !! {0} {1}: {2}", reply.m_Opcode, reply.m_TypeName, e.Message));
				}
			}
		}

		private static void Send(NetworkStream stream, int opcode, byte[] payload)
		{
			byte[] frame = new byte[8 + payload.Length];
			WriteInt32BigEndian(frame, 0, 4 + payload.Length);
			WriteInt32BigEndian(frame, 4, opcode);
			Buffer.BlockCopy(payload, 0, frame, 8, payload.Length);
			stream.Write(frame, 0, frame.Length);
		}

		private void Log(string line)
		{
			lock (m_Log)
			{
				m_Log.WriteLine(line);
				m_Log.Flush();
			}
		}

		private static bool ReadFully(NetworkStream stream, byte[] buffer)
		{
			int read = 0;
			while (read < buffer.Length)
			{
				int n = stream.Read(buffer, read, buffer.Length - read);
				if (n <= 0)
				{
					return false;
				}
				read += n;
			}
			return true;
		}

		private static int ReadInt32BigEndian(byte[] buffer, int offset)
		{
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
}
