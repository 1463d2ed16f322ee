using ALDERIX.Core.Collections;
using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// Points description class.
    /// </summary>
    [SerializeType("points")]
    public sealed class PointsDescription : ComponentDescription
    {
        /// <summary>
        /// Gets first points part.
        /// </summary>
        public StatusPartDescription First { get; } = new StatusPartDescription();

        /// <summary>
        /// Gets second points part.
        /// </summary>
        public StatusPartDescription Second { get; } = new StatusPartDescription();

        /// <summary>
        /// Gets player points property descriptions.
        /// </summary>
        public CollectionDictionary<string, PointsPropertyDescription> Properties { get; } = new CollectionDictionary<string, PointsPropertyDescription>();

        /// <summary>
        /// Creates points description instance.
        /// </summary>
        public PointsDescription()
        {
        }

        /// <inheritdoc />
        public override IComponent Build(IEntity entity)
        {
            // Points reads First, Second and Properties only while it is being constructed.
            return new Points(entity, this);
        }
    }
}
