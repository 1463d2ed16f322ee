/*
 * Describes a line_next_points component. LineNextByPoint checks its named point comparisons one
 * at a time and moves to the first one whose comparer matches the player, or otherwise to Line.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Comparer;
using ALDERIX.Ecs.Entity;
using ALDERIX.Ecs.Value.Comparer;

namespace Fog.Model.Lines.Component
{
    [SerializeType("line_next_points")]
    public sealed class LineNextByPointDescription : ComponentDescription
    {
        public CollectionDictionary<string, LineNextByPointCompareDescription> Comparers { get; } = new CollectionDictionary<string, LineNextByPointCompareDescription>();

        /// <summary>
        /// Gets or sets the next line identifier.
        /// </summary>
        public string Line { get; set; }

        /// <summary>
        /// Each call creates a new LineNextByPoint that shares this description.
        /// </summary>
        public override IComponent Build(IEntity entity)
        {
            return new LineNextByPoint(entity, this);
        }
    }
}
