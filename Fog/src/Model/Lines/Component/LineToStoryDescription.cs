using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line to story description class.
    /// </summary>
    [SerializeType("line_story")]
    public sealed class LineToStoryDescription : ComponentDescription
    {
        /// <summary>
        /// Creates line to story description instance.
        /// </summary>
        public LineToStoryDescription()
        {
        }

        /// <summary>
        /// Gets or sets story ID.
        /// </summary>
        public string Story { get; set; }

        /// <inheritdoc />
        public override IComponent Build(IEntity entity)
        {
            return new LineToStory(entity, this);
        }
    }
}
