using System;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Serialize;

namespace ALDERIX.Core.Description
{
    /// <summary>
    /// Registers description builders under their SerializeType names. Every concrete subclass
    /// with a constructor taking ISerializeManager is created by FactoryManager.AddFactories.
    /// </summary>
    public abstract class DescriptionFactoryDescription
    {
        private readonly ISerializeManager m_serializeManager;

        protected DescriptionFactoryDescription(ISerializeManager serializeManager)
        {
            m_serializeManager = serializeManager ?? throw new ArgumentNullException(nameof(serializeManager));
        }

        public void Add<T>(Builder<T> builder)
        {
            m_serializeManager.AddBuilder(SerializeTypeAttribute.GetName(typeof(T)), builder);
        }
    }
}
