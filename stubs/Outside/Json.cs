// Stand-in for the two copies of the MiniJSON reader/writer the game calls: MiniJSON.Json
// (Deserialize/Serialize: objects as Dictionary<string, object>, arrays as List<object>) and
// XUPorter's XUPorterJSON.MiniJSON (jsonDecode/jsonEncode: objects as Hashtable, arrays as
// ArrayList). Both hand on to System.Text.Json. Decoded values: strings, bools, null, whole numbers
// as long, other numbers as double; text that is not JSON decodes to null. Encoding writes any
// dictionary as an object (keys as text), any other collection as an array, numbers, bools, null,
// and anything else as its text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            return JsonBridge.Decode(json, () => new Dictionary<string, object>(), () => new List<object>());
        }

        public static string Serialize(object obj)
        {
            return JsonBridge.Encode(obj);
        }
    }

    internal static class JsonBridge
    {
        internal static object Decode(string json, Func<IDictionary> newObject, Func<IList> newArray)
        {
            if (json == null)
            {
                return null;
            }
            try
            {
                using (JsonDocument document = JsonDocument.Parse(json))
                {
                    return Read(document.RootElement, newObject, newArray);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object Read(JsonElement element, Func<IDictionary> newObject, Func<IList> newArray)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    IDictionary table = newObject();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        table[property.Name] = Read(property.Value, newObject, newArray);
                    }
                    return table;
                case JsonValueKind.Array:
                    IList list = newArray();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        list.Add(Read(item, newObject, newArray));
                    }
                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    long whole;
                    if (element.TryGetInt64(out whole))
                    {
                        return whole;
                    }
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        internal static string Encode(object value)
        {
            JsonWriterOptions options = new JsonWriterOptions();
            options.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, options))
                {
                    Write(writer, value);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static void Write(Utf8JsonWriter writer, object value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
            }
            else if (value is string)
            {
                writer.WriteStringValue((string)value);
            }
            else if (value is bool)
            {
                writer.WriteBooleanValue((bool)value);
            }
            else if (value is char)
            {
                writer.WriteStringValue(value.ToString());
            }
            else if (value is sbyte || value is short || value is int || value is long)
            {
                writer.WriteNumberValue(Convert.ToInt64(value));
            }
            else if (value is byte || value is ushort || value is uint || value is ulong)
            {
                writer.WriteNumberValue(Convert.ToUInt64(value));
            }
            else if (value is float || value is double)
            {
                double d = Convert.ToDouble(value);
                if (double.IsNaN(d) || double.IsInfinity(d))
                {
                    writer.WriteNullValue();
                }
                else if (value is float)
                {
                    writer.WriteNumberValue((float)value);
                }
                else
                {
                    writer.WriteNumberValue(d);
                }
            }
            else if (value is decimal)
            {
                writer.WriteNumberValue((decimal)value);
            }
            else if (value is IDictionary)
            {
                writer.WriteStartObject();
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    writer.WritePropertyName(entry.Key.ToString());
                    Write(writer, entry.Value);
                }
                writer.WriteEndObject();
            }
            else if (value is IEnumerable)
            {
                writer.WriteStartArray();
                foreach (object item in (IEnumerable)value)
                {
                    Write(writer, item);
                }
                writer.WriteEndArray();
            }
            else
            {
                writer.WriteStringValue(value.ToString());
            }
        }
    }
}

namespace XUPorterJSON
{
    public class MiniJSON
    {
        public static object jsonDecode(string json)
        {
            // Whole numbers come back as long here, while XUPorter's own MiniJSON parses every
            // number as a double. Code that casts a decoded whole number straight to double would
            // therefore throw in this stub.
            return global::MiniJSON.JsonBridge.Decode(json, () => new Hashtable(), () => new ArrayList());
        }

        public static string jsonEncode(object json)
        {
            return global::MiniJSON.JsonBridge.Encode(json);
        }
    }
}
