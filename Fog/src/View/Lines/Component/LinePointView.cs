/*
 * Shows the points a text line changes, as a colored number. It reads the line through the
 * entity's LineTextComponent, takes its LinePoints modify rule, finds the matching property of the
 * player's Points, and if that property has a color other than white, reveals the badge and writes
 * the change amount in that color.
 */
using Fog.Model.Lines;
using Fog.Model.Lines.Component;
using Fog.Model.Player;
using Fog.Model.Player.Components;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Unity.View;
using UnityEngine;

namespace Fog.View.Lines.Component
{
    public sealed class LinePointView : ALDERIX.Ecs.Component.Component<LinePointViewDescription>
    {
        public LinePointView(IEntity entity, LinePointViewDescription description) : base(entity, description)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            var description = (ViewEntityDescription)Entity.GetDescription();
            var component = (LineTextComponent)description.MonoBehaviour;
            // Each TryGet and ?. lets a missing part end the method with nothing shown.
            LinePoints line = component.Line.Components.TryGet<LinePoints>();
            LinePointsModifyDescription modifier = line?.Description.Modifiers.TryGet<LinePointsModifyDescription>();

            if (modifier != null)
            {
                Points points = Manager.Get<PlayerManager>().Player.Components.TryGet<Points>();
                PointsPropertyDescription property = points?.Description.Properties.TryGet(modifier.Name);

                // A property colored exactly white shows no badge. Example: a modifier with Name
                // "good" and Value 5 on a property colored green shows "5" in green.
                if (property != null && property.Color != Color.white)
                {
                    Description.Text.color = property.Color;
                    Description.Root.SetActive(true);
                    Description.Layout.padding.right = 55;
                    Description.Group.SetState(Description.GroupName);
                    Description.Text.text = string.Format("{0}", modifier.Value);
                }
            }
        }
    }
}
