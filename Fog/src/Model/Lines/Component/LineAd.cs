/*
 * Entity component holding a LineAdDescription, with no behaviour of its own.
 */
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines.Component
{
    public sealed class LineAd : Component<LineAdDescription>
    {
        public LineAd(IEntity entity, LineAdDescription description) : base(entity, description)
        {
        }
    }
}
