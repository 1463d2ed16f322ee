/*
 * Converts between JSON text and plain .NET values with System.Text.Json. From parses the text
 * into a JsonDocument, and Read turns the tree into dictionaries, lists, strings, numbers and
 * bools. To sends the same shapes through Write to a Utf8JsonWriter over a memory stream, then
 * appends the UTF-8 text to the caller's builder. Write also accepts int, float and
 * SerializeDataJson, which Read never produces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace ALDERIX.Core.Serialize.Json
{
    /// <summary>
    /// JSON text to dictionaries and back, keys in file order. Parsed objects become
    /// Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, numbers long (when whole) or
    /// double. Comments and trailing commas are allowed in the text.
    /// </summary>
    public static class SerializeJsonUtility
    {
        /// <summary>
        /// Comments are skipped rather than surfaced, so they never appear as values.
        /// </summary>
        private static readonly JsonDocumentOptions s_readOptions = new JsonDocumentOptions
        {
            AllowTrailingCommas = true,
            CommentHandling = JsonCommentHandling.Skip
        };

        private static readonly JsonWriterOptions s_writeOptions = new JsonWriterOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        /// <summary>
        /// Parses a JSON object; null, empty or "null" text gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, object> From(string json)
        {
            // Whitespace-only text also counts as empty here, because JsonDocument.Parse would
            // throw on it.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new Dictionary<string, object>();
            }

            using (JsonDocument document = JsonDocument.Parse(json, s_readOptions))
            {
                // Read maps a "null" root to null, which gives an empty dictionary. An array,
                // string or number root, such as "[1]", throws FormatException.
                switch (Read(document.RootElement))
                {
                    case Dictionary<string, object> result:
                        return result;
                    case null:
                        return new Dictionary<string, object>();
                    default:
                        throw new FormatException("JSON text is not an object.");
                }
            }
        }

        /// <summary>
        /// Appends the dictionary as JSON to builder and returns the builder's text. Nested
        /// SerializeDataJson, dictionaries and lists are written.
        /// </summary>
        public static string To(Dictionary<string, object> dictionary, StringBuilder builder)
        {
            using (var stream = new MemoryStream())
            {
                // Disposing the writer flushes it, which must happen before the stream is read;
                // otherwise buffered bytes could be missing.
                using (var writer = new Utf8JsonWriter(stream, s_writeOptions))
                {
                    Write(writer, dictionary);
                }

                // GetBuffer returns the whole internal array, which can be longer than the written
                // data, so only Length bytes are decoded.
                builder.Append(Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int)stream.Length));
            }

            // The result includes any text the builder held before the call, not just the new
            // JSON.
            return builder.ToString();
        }

        private static object Read(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    var dictionary = new Dictionary<string, object>();

                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        // For a key that is repeated in one object, the later value overwrites the
                        // earlier one.
                        dictionary[property.Name] = Read(property.Value);
                    }

                    return dictionary;
                case JsonValueKind.Array:
                    var list = new List<object>();

                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        list.Add(Read(item));
                    }

                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    // A whole number within long range becomes a long; anything else becomes a
                    // double. For example, 3 gives 3L and 3.5 gives 3.5.
                    return element.TryGetInt64(out long number) ? (object)number : element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    // A JSON null stays in its object as a key with a null value.
                    return null;
            }
        }

        private static void Write(Utf8JsonWriter writer, object value)
        {
            switch (value)
            {
                case null:
                    writer.WriteNullValue();
                    break;
                case string text:
                    writer.WriteStringValue(text);
                    break;
                case bool flag:
                    writer.WriteBooleanValue(flag);
                    break;
                case int number:
                    writer.WriteNumberValue(number);
                    break;
                case long number:
                    writer.WriteNumberValue(number);
                    break;
                case float number:
                    writer.WriteNumberValue(number);
                    break;
                case double number:
                    writer.WriteNumberValue(number);
                    break;
                // Only the Dictionary is written, not the Id.
                case SerializeDataJson data:
                    Write(writer, data.Dictionary);
                    break;
                case IDictionary<string, object> dictionary:
                    writer.WriteStartObject();

                    foreach (KeyValuePair<string, object> pair in dictionary)
                    {
                        writer.WritePropertyName(pair.Key);
                        Write(writer, pair.Value);
                    }

                    writer.WriteEndObject();
                    break;
                // Strings and dictionaries are IEnumerable too, so their cases must stay above
                // this one; otherwise they would be written as arrays.
                case IEnumerable items:
                    writer.WriteStartArray();

                    foreach (object item in items)
                    {
                        Write(writer, item);
                    }

                    writer.WriteEndArray();
                    break;
                // Anything else, such as an enum or a decimal, is written as its ToString text and
                // reads back as a string.
                default:
                    writer.WriteStringValue(value.ToString());
                    break;
            }
        }
    }
}
