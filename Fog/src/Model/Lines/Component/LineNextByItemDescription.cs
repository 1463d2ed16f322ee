/*
 * Describes a line_next_item component. LineNextByItem checks its named comparers one by one and
 * moves to the first match's line, or to Line when none match.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines.Component
{
    [SerializeType("line_next_item")]
    public sealed class LineNextByItemDescription : ComponentDescription
    {
        /// <summary>
        /// This property is get-only, so the serializer passes this same dictionary instance to be
        /// filled.
        /// </summary>
        public CollectionDictionary<string, LineNextByItemComparerDescription> Comparers { get; } = new CollectionDictionary<string, LineNextByItemComparerDescription>();

        /// <summary>
        /// Gets or sets the next line identifier.
        /// </summary>
        public string Line { get; set; }

        public override IComponent Build(IEntity entity)
        {
            return new LineNextByItem(entity, this);
        }
    }
}
