/*
 * Shows a full-screen background picture when a new quest line carries a LineBackground component.
 * The picture is looked up among the current quest's backgrounds. Showing fades a cover in, swaps
 * in the picture, fades the cover out, waits Description.Wait seconds, and then makes the button
 * clickable. Clicking the button runs the reverse: fade in, clear the picture, fade out, then turn
 * the root off. It tracks the current story and quest the same way the other dialogs do, and
 * resets the overlay on every switch.
 */
using System.Collections;
using Fog.Model.Lines.Component;
using Fog.Model.Quests;
using Fog.Model.Stories;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using Fog.Model.Player;
using ALDERIX.Unity.Coroutine;
using UnityEngine;

namespace Fog.View.Dialog {
    public sealed class DialogOverlay : Component<DialogOverlayDescription> {
        private Story m_story;
        private Quest m_quest;

        public DialogOverlay(IEntity entity, DialogOverlayDescription description) : base(entity, description) {
        }

        protected override void OnInitialize() {
            base.OnInitialize();

            Description.Button.onClick.AddListener(OnButtonClick);

            Manager.Get<StoryManager>().Changed += OnStoryChanged;
        }

        protected override void OnUninitialize() {
            base.OnUninitialize();

            Reset();

            Description.Button.onClick.RemoveListener(OnButtonClick);

            Manager.Get<StoryManager>().Changed -= OnStoryChanged;

            // Lets go of the story and its quest, as a change to no story does.
            OnStoryChanged(null);

            m_story = null;
            m_quest = null;
        }

        private void OnStoryChanged(Story story) {
            Reset();

            if (m_story != null)
                m_story.Changed -= OnStoryQuestChanged;

            // The old story's quest is let go too.
            if (m_quest != null)
                m_quest.Lines.Added -= OnLinesAdded;

            m_quest = null;
            m_story = story;

            if (m_story != null)
                m_story.Changed += OnStoryQuestChanged;
        }

        private void OnStoryQuestChanged(Quest quest) {
            Reset();

            if (m_quest != null)
                m_quest.Lines.Added -= OnLinesAdded;

            m_quest = quest;

            if (m_quest != null)
                m_quest.Lines.Added += OnLinesAdded;
        }
        
        private void OnLinesAdded(Fog.Model.Lines.Line value) {
            // Lines that arrive while the player manager is Rebuilding show no background.
            if (Manager.Get<PlayerManager>().Rebuilding)
                return;

            LineBackground component = value.Components.TryGet<LineBackground>();

            if (component != null) {
                // The background is taken from the current quest's Backgrounds, using the
                // component's Background value as the key.
                Show(m_quest.Description.Backgrounds[component.Description.Background]);
            }
        }

        /// <summary>
        /// Resets the fade group without waiting, clears the picture, locks the button and hides
        /// the root. It runs on every story or quest switch and on uninitialize.
        /// </summary>
        private void Reset() {
            Description.FadeGroup.Fade(false, true);
            Description.Image.texture = null;
            Description.Button.interactable = false;
            Description.Root.SetActive(false);
        }

        private void Show(Texture2D texture) {
            // Both routines run on the CoroutineManager rather than on this component.
            Manager.Get<CoroutineManager>().Start(ShowRoutine(texture));
        }

        private void OnButtonClick() {
            Manager.Get<CoroutineManager>().Start(HideRoutine());
        }

        private IEnumerator ShowRoutine(Texture2D texture) {
            Description.Root.SetActive(true);
            Description.FadeGroup.Fadein();

            // The picture is swapped only after the fade-in length has passed, between the two
            // fades.
            yield return new WaitForSeconds(Description.FadeGroup.FadeinLength);

            Description.Image.gameObject.SetActive(true);
            Description.Image.texture = texture;

            Description.FadeGroup.Fadeout();

            yield return new WaitForSeconds(Description.FadeGroup.FadeoutLength);
            // For example, a fade-in of 0.5, a fade-out of 0.5 and a Wait of 1 make the button
            // clickable 2 seconds after the show starts.
            yield return new WaitForSeconds(Description.Wait);

            Description.Button.interactable = true;
        }

        private IEnumerator HideRoutine() {
            // The button is locked first, so clicks during the fade do not start another hide.
            Description.Button.interactable = false;
            Description.FadeGroup.Fadein();

            yield return new WaitForSeconds(Description.FadeGroup.FadeinLength);

            Description.Image.gameObject.SetActive(false);
            Description.Image.texture = null;

            Description.FadeGroup.Fadeout();

            yield return new WaitForSeconds(Description.FadeGroup.FadeoutLength);

            Description.Root.SetActive(false);
        }
    }
}
