using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Entity;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Manager;

namespace Fog.Model.Lines
{
    /// <summary>
    /// Line description class.
    /// </summary>
    [SerializeType("line")]
    public sealed class LineDescription : EntityDescription
    {
        /// <summary>
        /// Creates line description instance.
        /// </summary>
        public LineDescription()
        {
        }

        /// <summary>
        /// Gets or sets line type.
        /// </summary>
        public string LineType { get; set; }

        /// <inheritdoc />
        public override IEntity Build(IManager manager)
        {
            // The line entity keeps this description, and its components come from the component
            // descriptions.
            return new Line(manager, this);
        }
    }
}
