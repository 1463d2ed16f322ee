/*
 * Defers making a serializer until a factory manager is at hand. The delegate, checked for null at
 * construction, is stored, and every Build call runs it again with the given manager.
 */
using System;
using ALDERIX.Core.Factory;

namespace ALDERIX.Core.Serialize
{
    /// <summary>
    /// Makes a serializer for a factory manager.
    /// </summary>
    public sealed class SerializerBuilder
    {
        private readonly Func<IFactoryManager, ISerializer> m_build;

        public SerializerBuilder(Func<IFactoryManager, ISerializer> build)
        {
            m_build = build ?? throw new ArgumentNullException(nameof(build));
        }

        public ISerializer Build(IFactoryManager factoryManager)
        {
            return m_build(factoryManager);
        }
    }
}
