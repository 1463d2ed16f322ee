/*
 * Description without settings whose Build creates a LineNextView; LineTextComponent registers it
 * for each text line.
 */
using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.View.Lines.Component
{
    [Serializable]
    public sealed class LineNextViewDescription : ComponentDescription
    {
        public LineNextViewDescription()
        {
        }

        public override IComponent Build(IEntity entity)
        {
            return new LineNextView(entity, this);
        }
    }
}
