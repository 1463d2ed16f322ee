using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Comparer;
using ALDERIX.Ecs.Entity.Property;
using ALDERIX.Ecs.Value.Comparer;
using Fog.Model.Player.Components;

namespace Fog.Model.Lines.Component
{
    [SerializeType("points_compare")]
    public sealed class LineNextByPointCompareDescription : ComparerDescription
    {
        /// <summary>
        /// Gets or sets the line.
        /// </summary>
        public string Line { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public float Value { get; set; }

        /// <summary>
        /// Gets or sets the comparer.
        /// </summary>
        public ValueComparerType Comparer { get; set; }

        /// <summary>
        /// Compares the Points property called Name on the entity with Value, using the Comparer
        /// operation.
        /// </summary>
        public override IComparer GetComparer()
        {
            var finder = new EntityPropertyFinderByType(typeof(Points), Name);
            return new ALDERIX.Ecs.Comparer.Property.ComparerProperty<float>(finder, Comparer, Value);
        }
    }
}
