using Fog.Model.Player.Components;
using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Entity.Property;
using ALDERIX.Ecs.Modifier;
using ALDERIX.Ecs.Modifier.Property;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line points set description class.
    /// </summary>
    [SerializeType("points_set")]
    public sealed class LinePointsSetDescription : ModifierDescription
    {
        /// <summary>
        /// Creates line points set description instance.
        /// </summary>
        public LinePointsSetDescription()
        {
        }

        /// <summary>
        /// Gets or sets property name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets property value.
        /// </summary>
        public float Value { get; set; }

        /// <inheritdoc />
        public override IModifier GetModifier()
        {
            // This finds the same Points property as the modify description, but sets it outright.
            var finder = new EntityPropertyFinderByType(typeof(Points), Name);
            // For a stored property the clamp in Points still applies, so a negative Value is
            // stored as 0.
            return new ModifierPropertySet<float>(finder, Value);
        }
    }
}
