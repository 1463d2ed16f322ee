/*
 * Shows two of the player's point values as text labels and keeps them current. On initialization
 * it finds the player's Points component, picks two float properties by the names the description
 * gives, writes each value into its label at once, then subscribes to their change events.
 * Uninitialization looks the same properties up again and unsubscribes.
 */
using Fog.Model.Player;
using Fog.Model.Player.Components;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Ecs.Property;
using UnityEngine.UI;

namespace Fog.View.Dialog
{
    public sealed class DialogPoints : Component<DialogPointsDescription>
    {
        public DialogPoints(IEntity entity, DialogPointsDescription description) : base(entity, description)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The properties are looked up by name, so Positive and Negative must name float
            // properties of the player's Points component.
            Points points = Manager.Get<PlayerManager>().Player.Components.Get<Points>();
            Property<float> positive = points.Properties.Get<Property<float>>(Description.Positive);
            Property<float> negative = points.Properties.Get<Property<float>>(Description.Negative);

            // Calling the handlers directly fills both labels with the present values before the
            // first change event arrives.
            OnPositiveValueChanged(positive, positive);
            OnNegativeValueChanged(negative, negative);

            positive.ValueChanged += OnPositiveValueChanged;
            negative.ValueChanged += OnNegativeValueChanged;
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            // Unsubscribing reaches the same properties only if the player and both names are
            // unchanged since initialization.
            Points points = Manager.Get<PlayerManager>().Player.Components.Get<Points>();
            Property<float> positive = points.Properties.Get<Property<float>>(Description.Positive);
            Property<float> negative = points.Properties.Get<Property<float>>(Description.Negative);

            positive.ValueChanged -= OnPositiveValueChanged;
            negative.ValueChanged -= OnNegativeValueChanged;
        }

        private void OnPositiveValueChanged(float previous, float current)
        {
            // The value is formatted with the current culture, e.g. 12 becomes "12" and 2.5
            // becomes "2.5" or "2,5".
            Description.PositiveText.text = string.Format("{0}", current);
        }

        private void OnNegativeValueChanged(float previous, float current)
        {
            Description.NegativeText.text = string.Format("{0}", current);
        }
    }
}
