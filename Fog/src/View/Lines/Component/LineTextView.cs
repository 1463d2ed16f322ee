/*
 * Fills a line's text label once, on initialization, from the LineText model component of the line
 * held by its LineTextComponent.
 */
using Fog.Model.Lines;
using Fog.Model.Lines.Component;
using Fog.Model.Texts;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Lines.Component
{
    public sealed class LineTextView : ALDERIX.Ecs.Component.Component<LineTextViewDescription>
    {
        public LineTextView(IEntity entity, LineTextViewDescription description) : base(entity, description)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            Line line = Description.View.Line;
            // Get, unlike the TryGet calls in the sibling views, expects the line to carry a
            // LineText component.
            LineText component = line.Components.Get<LineText>();

            TextDescription description = component.GetTextDescription();

            // The text description applies itself to the label through SetTo.
            description.SetTo(Description.Text);
        }
    }
}
