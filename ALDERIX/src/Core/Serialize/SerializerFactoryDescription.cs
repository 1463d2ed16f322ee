using System;

namespace ALDERIX.Core.Serialize
{
    /// <summary>
    /// Registers serializers by target type. Every concrete subclass with a constructor taking
    /// ISerializeManager is created by FactoryManager.AddFactories.
    /// </summary>
    public abstract class SerializerFactoryDescription
    {
        protected SerializerFactoryDescription(ISerializeManager serializeManager)
        {
            Builders = new SerializerBuilderCollection(serializeManager ?? throw new ArgumentNullException(nameof(serializeManager)));
        }

        public SerializerBuilderCollection Builders { get; }
    }
}
