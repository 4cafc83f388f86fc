// Replacement for the JSON library the game used (JSONObject, JSONArray, JSONConvert). Parsing and
// writing hand on to System.Text.Json. Values are string, int, long, double, bool, null, JSONObject
// or JSONArray; ToString() of an object or array gives its JSON text back.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

public class JSONObject
{
    private Dictionary<string, object> m_Values = new Dictionary<string, object>();

    /// <summary>
    /// The value under the key, or null when there is none.
    /// </summary>
    public object this[string key]
    {
        get
        {
            object value;
            m_Values.TryGetValue(key, out value);
            return value;
        }
        internal set { m_Values[key] = value; }
    }

    public bool ContainsKey(string key)
    {
        return m_Values.ContainsKey(key);
    }

    internal Dictionary<string, object> values
    {
        get { return m_Values; }
    }

    public override string ToString()
    {
        return JSONConvert.Serialize(this);
    }
}

public class JSONArray
{
    private List<object> m_Items = new List<object>();

    public int Count
    {
        get { return m_Items.Count; }
    }

    public object this[int index]
    {
        get { return m_Items[index]; }
    }

    internal List<object> items
    {
        get { return m_Items; }
    }

    public override string ToString()
    {
        return JSONConvert.Serialize(this);
    }
}

public static class JSONConvert
{
    /// <summary>
    /// The object the text holds, or null when the text is not a JSON object.
    /// </summary>
    public static JSONObject DeserializeObject(string text)
    {
        return Parse(text) as JSONObject;
    }

    /// <summary>
    /// The array the text holds, or null when the text is not a JSON array.
    /// </summary>
    public static JSONArray DeserializeArray(string text)
    {
        return Parse(text) as JSONArray;
    }

    private static object Parse(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return null;
        }
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(text))
            {
                return Convert(doc.RootElement);
            }
        }
        catch (JsonException)
        {
            return null;
        }
    }

    private static object Convert(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                JSONObject obj = new JSONObject();
                foreach (JsonProperty p in e.EnumerateObject())
                {
                    obj[p.Name] = Convert(p.Value);
                }
                return obj;
            case JsonValueKind.Array:
                JSONArray arr = new JSONArray();
                foreach (JsonElement item in e.EnumerateArray())
                {
                    arr.items.Add(Convert(item));
                }
                return arr;
            case JsonValueKind.String:
                return e.GetString();
            case JsonValueKind.Number:
                int i;
                long l;
                if (e.TryGetInt32(out i))
                {
                    return i;
                }
                if (e.TryGetInt64(out l))
                {
                    return l;
                }
                return e.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }

    internal static string Serialize(object value)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            JsonWriterOptions options = new JsonWriterOptions();
            options.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, options))
            {
                Write(writer, value);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }

    private static void Write(Utf8JsonWriter writer, object value)
    {
        JSONObject obj = value as JSONObject;
        JSONArray arr = value as JSONArray;
        if (obj != null)
        {
            writer.WriteStartObject();
            foreach (KeyValuePair<string, object> kv in obj.values)
            {
                writer.WritePropertyName(kv.Key);
                Write(writer, kv.Value);
            }
            writer.WriteEndObject();
        }
        else if (arr != null)
        {
            writer.WriteStartArray();
            foreach (object item in arr.items)
            {
                Write(writer, item);
            }
            writer.WriteEndArray();
        }
        else if (value == null)
        {
            writer.WriteNullValue();
        }
        else if (value is bool)
        {
            writer.WriteBooleanValue((bool)value);
        }
        else if (value is int)
        {
            writer.WriteNumberValue((int)value);
        }
        else if (value is long)
        {
            writer.WriteNumberValue((long)value);
        }
        else if (value is double)
        {
            writer.WriteNumberValue((double)value);
        }
        else if (value is float)
        {
            writer.WriteNumberValue((float)value);
        }
        else
        {
            writer.WriteStringValue(value.ToString());
        }
    }
}
