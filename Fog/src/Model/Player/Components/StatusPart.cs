/*
 * Keeps a status State in step with one float points property of the player. On initialize it
 * finds the Points component through PlayerManager, subscribes to the property's changes and works
 * out the state at once. Each later change works it out again. Uninitialize unsubscribes and drops
 * the property, so Value reads 0 after that.
 */
using System.Collections.Generic;
using ALDERIX.Core.Element;
using ALDERIX.Core.Manager;
using ALDERIX.Ecs.Property;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// Follows the player's points property named in its description; State is the described
    /// state with the highest threshold the value has reached, null when none is reached.
    /// </summary>
    public sealed class StatusPart : Element<StatusPartDescription>
    {
        private Property<float> m_property;

        public StatusPart(IManager manager, StatusPartDescription description) : base(manager, description)
        {
        }

        /// <summary>
        /// State is null until the first UpdateState runs, and again whenever no threshold is
        /// reached.
        /// </summary>
        public Property<StatusStateDescription> State { get; } = new Property<StatusStateDescription>(null);

        public float Value
        {
            // Before initialize or after uninitialize there is no followed property, and Value is
            // 0.
            get { return m_property != null ? m_property.Value : 0F; }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            Points points = Manager.Get<PlayerManager>().Player.Components.Get<Points>();

            m_property = points.Properties.Get<Property<float>>(Description.Property);
            m_property.ValueChanged += OnValueChanged;

            // The state is worked out here for the current value, so State is right before the
            // property first changes.
            UpdateState();
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            // The handler is removed from this same property before the reference is dropped, so
            // later changes no longer reach this part.
            m_property.ValueChanged -= OnValueChanged;
            m_property = null;
        }

        private void OnValueChanged(float previous, float current)
        {
            UpdateState();
        }

        private void UpdateState()
        {
            StatusStateDescription state = null;

            foreach (KeyValuePair<string, StatusStateDescription> pair in Description.States)
            {
                // A state qualifies when its threshold is at most Value, and the highest
                // qualifying threshold wins. With thresholds 0, 10 and 20 and a Value of 15, the
                // state at 10 is chosen. With a Value of -5 none qualifies and State is null.
                // Because the test is a strict >, the first of two equal thresholds in the
                // dictionary's order is kept.
                if (pair.Value.Value <= Value && (state == null || pair.Value.Value > state.Value))
                {
                    state = pair.Value;
                }
            }

            State.Value = state;
        }
    }
}
