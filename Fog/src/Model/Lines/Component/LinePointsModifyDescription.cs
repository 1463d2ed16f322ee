using Fog.Model.Player.Components;
using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Entity.Property;
using ALDERIX.Ecs.Modifier;
using ALDERIX.Ecs.Modifier.Property;
using ALDERIX.Ecs.Value.Operator;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line points modify description class.
    /// </summary>
    [SerializeType("points_modify")]
    public sealed class LinePointsModifyDescription : ModifierDescription
    {
        /// <summary>
        /// Creates line points modify description instance.
        /// </summary>
        public LinePointsModifyDescription()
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

        /// <summary>
        /// Gets or sets property value operator.
        /// </summary>
        public ValueOperatorType Operator { get; set; }

        /// <inheritdoc />
        public override IModifier GetModifier()
        {
            // The finder looks up the property named Name on the player's Points component, for
            // example "first" or a key from the points description.
            var finder = new EntityPropertyFinderByType(typeof(Points), Name);
            // Operator combines Value with the current value of the property, so Value 5 with an
            // add operator turns 10 into 15.
            return new ModifierProperty<float>(finder, Operator, Value);
        }
    }
}
