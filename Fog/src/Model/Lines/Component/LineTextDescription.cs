using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line text description class.
    /// </summary>
    [SerializeType("line_text")]
    public sealed class LineTextDescription : ComponentDescription
    {
        /// <summary>
        /// Creates line text description instance.
        /// </summary>
        public LineTextDescription()
        {
        }

        /// <summary>
        /// Gets or sets text key name.
        /// </summary>
        public string Text { get; set; }

        /// <inheritdoc />
        public override IComponent Build(IEntity entity)
        {
            // Text holds a key, not display text; LineText resolves it through the current quest.
            return new LineText(entity, this);
        }
    }
}
