using ALDERIX.Core.Factory;

namespace ALDERIX.Core.Serialize
{
    /// <summary>
    /// Serializes objects with the serializer registered for their runtime type.
    /// </summary>
    public static class SerializerUtility
    {
        /// <summary>
        /// Returns null when target is null, no serializer is registered, or its data is no TData.
        /// </summary>
        public static TData TrySerialize<TData>(IFactoryManager factoryManager, object target) where TData : class
        {
            ISerializer serializer = target != null ? factoryManager.GetSerializer(target.GetType()) : null;

            return serializer?.Serialize(target) as TData;
        }

        /// <summary>
        /// Returns false when target is null or no serializer is registered for its type.
        /// </summary>
        public static bool TryDeserialize(IFactoryManager factoryManager, object target, object data)
        {
            ISerializer serializer = target != null ? factoryManager.GetSerializer(target.GetType()) : null;

            if (serializer == null)
            {
                return false;
            }

            serializer.Deserialize(target, data);

            return true;
        }
    }
}
