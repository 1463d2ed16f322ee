/*
 * Shows the player's two status states as localized, colored labels. It reads the First and Second
 * state properties of the player's Points component, fills both labels right away, then follows
 * their change events until uninitialization. Each state is shown through the language manager's
 * text table, keyed by the state's name, with a fallback for a missing state or text.
 */
using Fog.Model.Language;
using Fog.Model.Player;
using Fog.Model.Player.Components;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Dialog
{
    public sealed class DialogStatus : Component<DialogStatusDescription>
    {
        public DialogStatus(IEntity entity, DialogStatusDescription description) : base(entity, description)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            Points points = Manager.Get<PlayerManager>().Player.Components.Get<Points>();

            // Passing the property as both previous and current draws the present state before any
            // change happens.
            OnFirstStateValueChanged(points.First.State, points.First.State);
            OnSecondStateValueChanged(points.Second.State, points.Second.State);

            points.First.State.ValueChanged += OnFirstStateValueChanged;
            points.Second.State.ValueChanged += OnSecondStateValueChanged;
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            Points points = Manager.Get<PlayerManager>().Player.Components.Get<Points>();

            points.First.State.ValueChanged -= OnFirstStateValueChanged;
            points.Second.State.ValueChanged -= OnSecondStateValueChanged;
        }

        private void OnFirstStateValueChanged(StatusStateDescription previous, StatusStateDescription current)
        {
            // A null state skips the lookup; TryGet on the state's name gives the localized text
            // and color, or null when the table lacks that name.
            Model.Texts.TextDescription description = current != null ? Manager.Get<LanguageManager>().Texts.TryGet(current.Name) : null;

            // Either null leads to the fallback, text "None" in white; for instance a state whose
            // name has no table entry shows "None" in white instead of keeping the old label.
            Description.FirstText.text = description?.Text ?? "None";
            Description.FirstText.color = description?.Color ?? Color.white;
        }

        private void OnSecondStateValueChanged(StatusStateDescription previous, StatusStateDescription current)
        {
            Model.Texts.TextDescription description = current != null ? Manager.Get<LanguageManager>().Texts.TryGet(current.Name) : null;

            // Same rule as the first label, applied to the second.
            Description.SecondText.text = description?.Text ?? "None";
            Description.SecondText.color = description?.Color ?? Color.white;
        }
    }
}
