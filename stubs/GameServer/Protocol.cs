// Stand-in for the game's server: opcode names and message types, read from the game's own
// NetOpcodes_C2SEnum, NetOpcodes_S2CEnum and net_protocol classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace GameServer
{
	public class Protocol
	{
		private readonly Dictionary<int, string> m_RequestNames = new Dictionary<int, string>();
		private readonly Dictionary<string, int> m_ReplyCodes = new Dictionary<string, int>();
		private readonly Dictionary<string, Type> m_Types = new Dictionary<string, Type>();
		private readonly Dictionary<string, Type> m_RequestTypes = new Dictionary<string, Type>();

		public Protocol()
		{
			foreach (FieldInfo field in typeof(NetOpcodes_C2SEnum).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if (field.Name.StartsWith("C2S_"))
				{
					m_RequestNames[(int)field.GetValue(null)] = field.Name;
				}
			}
			foreach (FieldInfo field in typeof(NetOpcodes_S2CEnum).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				m_ReplyCodes[field.Name] = (int)field.GetValue(null);
			}
			foreach (Type type in typeof(NetOpcodes_C2SEnum).Assembly.GetTypes())
			{
				if (type.Namespace == "net_protocol" && type.IsClass && !type.IsNested)
				{
					m_Types[type.Name] = type;
					if (type.Name.StartsWith("C2S"))
					{
						m_RequestTypes[type.Name.ToUpperInvariant()] = type;
					}
				}
			}
		}

		public string RequestName(int opcode)
		{
			string name;
			if (m_RequestNames.TryGetValue(opcode, out name))
			{
				return name;
			}
			return opcode.ToString();
		}

		/// <summary>
		/// The C2S class named after the opcode (C2S_FOO_BAR is C2SFooBar), or null.
		/// </summary>
		public Type RequestType(string opcodeName)
		{
			Type type;
			if (m_RequestTypes.TryGetValue(opcodeName.Replace("_", "").ToUpperInvariant(), out type))
			{
				return type;
			}
			return null;
		}

		public int ReplyCode(string name)
		{
			int code;
			if (!m_ReplyCodes.TryGetValue(name, out code))
			{
				throw new ArgumentException("no server message code " + name);
			}
			return code;
		}

		public Type MessageType(string name)
		{
			Type type;
			if (!m_Types.TryGetValue(name, out type))
			{
				throw new ArgumentException("no net_protocol message " + name);
			}
			return type;
		}

		public object Build(Type type, JsonElement json, object request)
		{
			object message = Activator.CreateInstance(type);
			foreach (JsonProperty item in json.EnumerateObject())
			{
				PropertyInfo property = type.GetProperty(item.Name);
				if (property == null)
				{
					throw new ArgumentException(type.Name + " has no field " + item.Name);
				}
				if (property.CanWrite)
				{
					object value = Value(property.PropertyType, item.Value, request);
					if (value != null)
					{
						property.SetValue(message, value);
					}
					continue;
				}
				IList list = property.GetValue(message) as IList;
				if (list == null || item.Value.ValueKind != JsonValueKind.Array)
				{
					throw new ArgumentException(type.Name + "." + item.Name + " cannot be set");
				}
				Type elementType = property.PropertyType.GetGenericArguments()[0];
				foreach (JsonElement element in item.Value.EnumerateArray())
				{
					list.Add(Value(elementType, element, request));
				}
			}
			return message;
		}

		/// <summary>
		/// Null when a "$request.field" names a field the request does not have.
		/// </summary>
		private object Value(Type type, JsonElement json, object request)
		{
			if (json.ValueKind == JsonValueKind.Object)
			{
				return Build(type, json, request);
			}
			object raw;
			if (json.ValueKind == JsonValueKind.String)
			{
				string text = json.GetString();
				if (text == "$now")
				{
					raw = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				}
				else if (text.StartsWith("$request."))
				{
					PropertyInfo property = request == null ? null : request.GetType().GetProperty(text.Substring(9));
					if (property == null)
					{
						return null;
					}
					raw = property.GetValue(request);
				}
				else
				{
					raw = text;
				}
			}
			else if (json.ValueKind == JsonValueKind.True || json.ValueKind == JsonValueKind.False)
			{
				raw = json.GetBoolean();
			}
			else
			{
				raw = json.GetDecimal();
			}
			if (type.IsEnum)
			{
				return raw is string ? Enum.Parse(type, (string)raw) : Enum.ToObject(type, Convert.ToInt64(raw));
			}
			if (type == typeof(byte[]))
			{
				return Convert.FromBase64String((string)raw);
			}
			return Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
		}
	}
}
