using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line to quests description class.
    /// </summary>
    [SerializeType("line_to_quests")]
    public sealed class LineToQuestsDescription : ComponentDescription
    {
        /// <summary>
        /// Creates line to quest description instance.
        /// </summary>
        public LineToQuestsDescription()
        {
        }

        /// <summary>
        /// Gets or sets next delay.
        /// </summary>
        public float Delay { get; set; }

        /// <inheritdoc />
        public override IComponent Build(IEntity entity)
        {
            // Delay is the number of seconds before Execute will act.
            return new LineToQuests(entity, this);
        }
    }
}
