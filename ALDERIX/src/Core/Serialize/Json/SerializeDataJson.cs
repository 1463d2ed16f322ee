using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ALDERIX.Core.Serialize.Json
{
    /// <summary>
    /// One JSON object: an Id (its key in the parent, not written) and its keys in file order.
    /// Values are strings, bools, numbers (long or double when parsed), lists, nested
    /// dictionaries or SerializeDataJson. The Try readers never fail on a missing key.
    /// </summary>
    public sealed class SerializeDataJson
    {
        public SerializeDataJson(string id)
        {
            Id = id;
        }

        /// <summary>
        /// Parses JSON object text; null or empty text gives empty data.
        /// </summary>
        public SerializeDataJson(string id, string text) : this(id, (IEnumerable)SerializeJsonUtility.From(text))
        {
        }

        /// <summary>
        /// Takes the entries of a dictionary (as SerializeJsonUtility.From gives), keeping a
        /// Dictionary&lt;string, object&gt; itself. The parameter is IEnumerable so that a null
        /// second argument picks the text constructor.
        /// </summary>
        public SerializeDataJson(string id, IEnumerable dictionary)
        {
            Id = id;

            if (dictionary is Dictionary<string, object> entries)
            {
                Dictionary = entries;
            }
            else if (dictionary != null)
            {
                foreach (KeyValuePair<string, object> pair in dictionary)
                {
                    Dictionary[pair.Key] = pair.Value;
                }
            }
        }

        public string Id { get; }

        public Dictionary<string, object> Dictionary { get; } = new Dictionary<string, object>();

        /// <summary>
        /// Gets null for a missing key.
        /// </summary>
        public object this[string key]
        {
            get { return Dictionary.TryGetValue(key, out object value) ? value : null; }
            set { Dictionary[key] = value; }
        }

        /// <summary>
        /// The value converted by SerializeUtility.TryConvert; defaultValue when missing or of
        /// another kind.
        /// </summary>
        public T TryGet<T>(string key, T defaultValue)
        {
            return Dictionary.TryGetValue(key, out object value) ? SerializeUtility.TryConvert(value, defaultValue) : defaultValue;
        }

        /// <summary>
        /// The nested object under key, with key as its Id; empty data when missing or no object.
        /// </summary>
        public SerializeDataJson TryGetData(string key)
        {
            Dictionary.TryGetValue(key, out object value);

            switch (value)
            {
                case SerializeDataJson data:
                    return data;
                case IDictionary<string, object> dictionary:
                    return new SerializeDataJson(key, dictionary);
                default:
                    return new SerializeDataJson(key);
            }
        }

        /// <summary>
        /// The list under key; an empty list when missing or no list.
        /// </summary>
        public List<object> TryGetList(string key)
        {
            Dictionary.TryGetValue(key, out object value);

            switch (value)
            {
                case List<object> list:
                    return list;
                case IEnumerable items when !(value is string) && !(value is IDictionary):
                    return items.Cast<object>().ToList();
                default:
                    return new List<object>();
            }
        }
    }
}
