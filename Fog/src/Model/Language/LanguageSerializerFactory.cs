/*
 * Registers the JSON serializer for LanguageManagerDescription, created on demand from the factory
 * manager passed to the builder.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Language
{
    public sealed class LanguageSerializerFactory : SerializerFactoryDescription
    {
        public LanguageSerializerFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            Builders.Add<LanguageManagerDescription>(new SerializerBuilder(manager => new LanguageManagerDescriptionSerializer(manager)));
        }
    }
}
