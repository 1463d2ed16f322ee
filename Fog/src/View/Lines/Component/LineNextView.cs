/*
 * Component with no behaviour of its own beyond the base class; it is what LineNextViewDescription
 * builds.
 */
using Fog.Model.Lines.Component;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.View.Lines.Component
{
    public sealed class LineNextView : ALDERIX.Ecs.Component.Component<LineNextViewDescription>
    {
        public LineNextView(IEntity entity, LineNextViewDescription description) : base(entity, description)
        {
        }
    }
}
