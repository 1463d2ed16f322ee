/*
 * Maps LineDescription to a builder that makes a LineDescriptionSerializer from the given factory
 * manager, for reading and writing line descriptions as JSON.
 */
using Fog.Model.Lines.Component;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Lines
{
    public sealed class LineDescriptionSerializerFactory : SerializerFactoryDescription
    {
        public LineDescriptionSerializerFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            Builders.Add<LineDescription>(new SerializerBuilder(manager => new LineDescriptionSerializer(manager)));
        }
    }
}
