using ALDERIX.Core.Collections;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Ecs.Modifier;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line points description class.
    /// </summary>
    [SerializeType("line_points")]
    public sealed class LinePointsDescription : ComponentDescription
    {
        /// <summary>
        /// Creates line points description instance.
        /// </summary>
        public LinePointsDescription()
        {
        }

        /// <summary>
        /// Gets modifiers.
        /// </summary>
        public CollectionDictionary<string, ModifierDescription> Modifiers { get; } = new CollectionDictionary<string, ModifierDescription>();

        /// <inheritdoc />
        public override IComponent Build(IEntity entity)
        {
            // The modifiers dictionary belongs to this description; the component reads it and
            // does not copy it.
            return new LinePoints(entity, this);
        }
    }
}
