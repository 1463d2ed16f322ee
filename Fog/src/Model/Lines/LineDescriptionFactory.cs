/*
 * Registers with the description factory a builder that creates a new, empty LineDescription
 * whenever one is requested by type.
 */
using Fog.Model.Lines.Component;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Lines
{
    public sealed class LineDescriptionFactory : DescriptionFactoryDescription
    {
        public LineDescriptionFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            Add<LineDescription>(new Builder<LineDescription>(() => new LineDescription()));
        }
    }
}
