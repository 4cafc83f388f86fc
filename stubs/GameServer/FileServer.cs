// Stand-in for the game's asset and package server (a web server outside this project): serves the files of a
// folder over HTTP on 127.0.0.1 by their path, answers a Range request from its offset, and a missing file with 404.
// It prints each request and its answer.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// Start opens the listener and runs the accept loop on a background thread, which gives each
	/// connection its own background thread. Serve reads the request line and headers until the
	/// first blank line. Answer then writes the reply head, copies the file from the offset and
	/// logs to the shared writer under a lock. Each connection is closed after that one answer.
	/// </summary>
	public class FileServer
	{
		private readonly string m_Folder;
		private readonly TextWriter m_Log;
		private readonly TcpListener m_Listener;

		/// <summary>
		/// Port 0 takes a free port; Port tells which once started.
		/// </summary>
		public FileServer(int port, string folder, TextWriter log)
		{
			m_Folder = folder;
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

		private void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient client = m_Listener.AcceptTcpClient();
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
		}

		private void Serve(TcpClient client)
		{
			try
			{
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string first = reader.ReadLine();
				if (first == null)
				{
					return;
				}
				string[] request = first.Split(' ');
				long offset = -1;
				string line;
				while (!string.IsNullOrEmpty(line = reader.ReadLine()))
				{
					if (line.StartsWith("Range: bytes=", StringComparison.OrdinalIgnoreCase))
					{
						offset = long.Parse(line.Substring("Range: bytes=".Length).Split('-')[0]);
					}
				}
				string path = Path.Combine(m_Folder, Uri.UnescapeDataString(request[1].TrimStart('/')));
				if (!File.Exists(path))
				{
					Answer(stream, request[1], "404 Not Found", string.Empty, null, 0);
					return;
				}
				using (FileStream file = File.OpenRead(path))
				{
					if (offset < 0)
					{
						Answer(stream, request[1], "200 OK", string.Empty, file, 0);
					}
					else
					{
						string range = string.Format("Content-Range: bytes {0}-{1}/{2}\r\n", offset, file.Length - 1, file.Length);
						Answer(stream, request[1], "206 Partial Content", range, file, offset);
					}
				}
			}
			catch (IOException)
			{
			}
			finally
			{
				client.Close();
			}
		}

		private void Answer(NetworkStream stream, string path, string status, string headers, FileStream file, long offset)
		{
			long length = file == null ? 0 : file.Length - offset;
			byte[] head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\n{1}Content-Length: {2}\r\nConnection: close\r\n\r\n", status, headers, length));
			stream.Write(head, 0, head.Length);
			if (file != null)
			{
				file.Position = offset;
				file.CopyTo(stream);
			}
			lock (m_Log)
			{
				m_Log.WriteLine("GET {0} -> {1}", path, status);
				m_Log.Flush();
			}
		}
	}
}
