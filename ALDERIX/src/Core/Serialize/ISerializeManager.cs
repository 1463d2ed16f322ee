using System;
using ALDERIX.Core.Builder;

namespace ALDERIX.Core.Serialize
{
    /// <summary>
    /// Where the factories register builders (by SerializeType name) and serializers (by type).
    /// </summary>
    public interface ISerializeManager
    {
        void AddBuilder(string typeName, IBuilder builder);

        void AddSerializer(Type type, SerializerBuilder builder);
    }
}
