namespace ALDERIX.Core.Serialize
{
    /// <summary>
    /// Registers serializer builders by target type into a serialize manager.
    /// </summary>
    public sealed class SerializerBuilderCollection
    {
        private readonly ISerializeManager m_serializeManager;

        public SerializerBuilderCollection(ISerializeManager serializeManager)
        {
            m_serializeManager = serializeManager;
        }

        /// <summary>
        /// The serializer is used for objects whose runtime type is exactly T.
        /// </summary>
        public void Add<T>(SerializerBuilder builder)
        {
            m_serializeManager.AddSerializer(typeof(T), builder);
        }
    }
}
