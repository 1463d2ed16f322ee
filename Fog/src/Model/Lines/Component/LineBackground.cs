/*
 * Entity component holding a LineBackgroundDescription, with no behaviour of its own.
 */
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines.Component
{
    public sealed class LineBackground : Component<LineBackgroundDescription>
    {
        public LineBackground(IEntity entity, LineBackgroundDescription description) : base(entity, description)
        {
        }
    }
}
