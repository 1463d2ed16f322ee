using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line next description class.
    /// </summary>
    [SerializeType("line_next")]
    public sealed class LineNextDescription : ComponentDescription
    {
        /// <summary>
        /// Creates line next description instance.
        /// </summary>
        public LineNextDescription()
        {
        }

        /// <summary>
        /// Gets or sets next line name.
        /// </summary>
        public string Line { get; set; }

        /// <summary>
        /// Gets or sets automatical line change.
        /// </summary>
        public bool Auto { get; set; }

        /// <inheritdoc />
        public override IComponent Build(IEntity entity)
        {
            // Each built component reads this description object, so later changes to it are seen
            // by the component.
            return new LineNext(entity, this);
        }
    }
}
