using System;
using System.Collections.Generic;
using System.Linq;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize;
using ALDERIX.Core.Serialize.Json;

namespace ALDERIX.Core.Description
{
    /// <summary>
    /// Reads and writes keyed collections of descriptions as a JSON object with one entry per
    /// item, keyed by the collection key (which becomes the item's Id), in collection order.
    /// Typed entries also hold a "type" key: the SerializeType name of the item's class.
    /// </summary>
    public static class DescriptionSerializerJsonUtility
    {
        public const string TypeKey = "type";

        public static SerializeDataJson Serialize<T>(CollectionDictionary<string, T> collection, string id, Serializer<T, SerializeDataJson> serializer) where T : DescriptionBase
        {
            var result = new SerializeDataJson(id);

            foreach (KeyValuePair<string, T> pair in collection)
            {
                result[pair.Key] = serializer.Serialize(pair.Value);
            }

            return result;
        }

        /// <summary>
        /// Builds one item per entry of data, sets its Id to the key, reads it and stores it under
        /// the key (replacing an item already there).
        /// </summary>
        public static void Deserialize<T>(CollectionDictionary<string, T> collection, SerializeDataJson data, Serializer<T, SerializeDataJson> serializer, Builder<T> builder) where T : DescriptionBase
        {
            foreach (string key in data.Dictionary.Keys.ToList())
            {
                T item = builder.Build();

                item.Id = key;
                serializer.Deserialize(item, data.TryGetData(key));
                collection[key] = item;
            }
        }

        /// <summary>
        /// Writes each item with the serializer registered for its runtime type (only the "type"
        /// key when there is none).
        /// </summary>
        public static SerializeDataJson SerializeTyped<T>(CollectionDictionary<string, T> collection, string id, IFactoryManager factoryManager) where T : DescriptionBase
        {
            var result = new SerializeDataJson(id);

            foreach (KeyValuePair<string, T> pair in collection)
            {
                var entry = new SerializeDataJson(pair.Key);
                SerializeDataJson data = SerializerUtility.TrySerialize<SerializeDataJson>(factoryManager, pair.Value);

                entry[TypeKey] = SerializeTypeAttribute.GetName(pair.Value.GetType());

                if (data != null)
                {
                    foreach (KeyValuePair<string, object> field in data.Dictionary)
                    {
                        entry[field.Key] = field.Value;
                    }
                }

                result[pair.Key] = entry;
            }

            return result;
        }

        /// <summary>
        /// Builds each entry with the builder registered for its "type", sets its Id to the key and
        /// reads it with the serializer registered for the built object's type (no fields are read
        /// when there is none). An entry whose type has no builder, or builds something that is not
        /// a T, throws InvalidOperationException: a data error is reported, not skipped.
        /// </summary>
        public static void DeserializeTyped<T>(CollectionDictionary<string, T> collection, SerializeDataJson data, IFactoryManager factoryManager) where T : DescriptionBase
        {
            foreach (string key in data.Dictionary.Keys.ToList())
            {
                SerializeDataJson entry = data.TryGetData(key);
                string type = entry.TryGet(TypeKey, string.Empty);
                IBuilder builder = factoryManager.GetBuilder(type)
                    ?? throw new InvalidOperationException($"No builder is registered for type '{type}' (entry '{key}' of '{data.Id}').");

                if (!(builder.Build() is T item))
                {
                    throw new InvalidOperationException($"Type '{type}' (entry '{key}' of '{data.Id}') does not build a {typeof(T).Name}.");
                }

                item.Id = key;
                SerializerUtility.TryDeserialize(factoryManager, item, entry);
                collection[key] = item;
            }
        }
    }
}
