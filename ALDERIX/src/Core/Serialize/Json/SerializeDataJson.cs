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
        public SerializeDataJson(string id) : this(id, (IEnumerable)null)
        {
        }

        /// <summary>
        /// Parses JSON object text; null or empty text gives empty data.
        /// </summary>
        public SerializeDataJson(string id, string text) : this(id, (IEnumerable)SerializeJsonUtility.From(text))
        {
        }

        /// <summary>
        /// Holds a dictionary as SerializeJsonUtility.From gives it (null gives empty data). The
        /// parameter is IEnumerable so that a null second argument picks the text constructor.
        /// </summary>
        public SerializeDataJson(string id, IEnumerable dictionary)
        {
            Id = id;
            Dictionary = dictionary as Dictionary<string, object> ?? new Dictionary<string, object>();
        }

        public string Id { get; }

        public Dictionary<string, object> Dictionary { get; }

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
                case Dictionary<string, object> dictionary:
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
