/*
 * Registers JSON serializers for both the item manager settings and single item descriptions, each
 * built on demand from the factory manager handed to the builder.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Items
{
    public sealed class ItemSerializerFactory : SerializerFactoryDescription
    {
        public ItemSerializerFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            Builders.Add<ItemManagerDescription>(new SerializerBuilder(manager => new ItemManagerDescriptionSerializer(manager)));
            Builders.Add<ItemDescription>(new SerializerBuilder(manager => new ItemDescriptionSerializer(manager)));
        }
    }
}
