// Stand-in for the game's server: the reply script it answers from.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
	/// <summary>
	/// One reply per line: request opcode name, reply opcode name, net_protocol message type (or -
	/// for an empty payload), then the message's field values as JSON. A request with several lines
	/// gets all of them, in order. The request opcode may name its message type after a colon
	/// (C2S_ENTER:PBLong) where no C2S class is named after the opcode. In the JSON, "$now" is the
	/// server's time in milliseconds since 1970 and "$request.field" a field of the decoded request.
	/// Lines starting with # are comments.
	/// </summary>
	public class ReplyScript
	{
		public class Reply
		{
			public string m_Opcode;
			public string m_TypeName;
			public string m_Json;
		}

		private readonly Dictionary<string, List<Reply>> m_Replies = new Dictionary<string, List<Reply>>();
		private readonly Dictionary<string, string> m_RequestTypes = new Dictionary<string, string>();

		public static ReplyScript Load(string path)
		{
			return Parse(File.ReadAllText(path));
		}

		public static ReplyScript Parse(string text)
		{
			ReplyScript script = new ReplyScript();
			string[] lines = text.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] parts = line.Split(new char[] { ' ', '\t' }, 4, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length < 3)
				{
					throw new FormatException(string.Format("line {0}: expected request opcode, reply opcode and message type", i + 1));
				}
				string request = parts[0];
				int colon = request.IndexOf(':');
				if (colon >= 0)
				{
					script.m_RequestTypes[request.Substring(0, colon)] = request.Substring(colon + 1);
					request = request.Substring(0, colon);
				}
				Reply reply = new Reply();
				reply.m_Opcode = parts[1];
				reply.m_TypeName = parts[2];
				reply.m_Json = parts.Length > 3 ? parts[3].Trim() : "{}";
				List<Reply> replies;
				if (!script.m_Replies.TryGetValue(request, out replies))
				{
					replies = new List<Reply>();
					script.m_Replies.Add(request, replies);
				}
				replies.Add(reply);
			}
			return script;
		}

		public List<Reply> GetReplies(string requestOpcode)
		{
			List<Reply> replies;
			if (m_Replies.TryGetValue(requestOpcode, out replies))
			{
				return replies;
			}
			return new List<Reply>();
		}

		/// <summary>
		/// The message type the script names for a request opcode, or null.
		/// </summary>
		public string GetRequestType(string requestOpcode)
		{
			string type;
			m_RequestTypes.TryGetValue(requestOpcode, out type);
			return type;
		}
	}
}
