using System;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Serialize;

namespace ALDERIX.Core.Factory
{
    /// <summary>
    /// Finds the registered builders (by SerializeType name) and serializers (by CLR type).
    /// </summary>
    public interface IFactoryManager
    {
        /// <summary>
        /// Returns null when no builder is registered under the name.
        /// </summary>
        IBuilder GetBuilder(string typeName);

        /// <summary>
        /// Returns null when no serializer is registered for exactly this type.
        /// </summary>
        ISerializer GetSerializer(Type type);
    }
}
