/*
 * Settings for a line's background component, stored as line_background and holding a Background
 * string; Build creates the LineBackground component for an entity.
 */
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Lines.Component
{
    [SerializeType("line_background")]
    public sealed class LineBackgroundDescription : ComponentDescription
    {
        public LineBackgroundDescription()
        {
        }
        
        public string Background { get; set; }

        public override IComponent Build(IEntity entity)
        {
            return new LineBackground(entity, this);
        }
    }
}
