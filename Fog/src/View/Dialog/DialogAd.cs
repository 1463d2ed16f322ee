/*
 * Shows a waiting dialog while the player has to wait, and lets them watch an ad to end that wait
 * early. A quest line that carries a LineAd component sets the player's wait. The dialog then
 * follows the player's WaitChanged event, regained app focus and quest changes: it shows itself
 * while IsNeedToWait holds and hides itself otherwise. While it is shown, a coroutine refreshes
 * the label once a second. A finished or failed ad sets the wait to zero, and a skipped ad leaves
 * the wait as it is.
 */
using System.Collections;
using Fog.Model.Ads;
using Fog.Model.Language;
using Fog.Model.Player;
using Fog.Model.Quests;
using Fog.Model.Stories;
using Fog.Model.Systems;
using Fog.Model.Texts;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Unity.Coroutine;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

namespace Fog.View.Dialog {
    public sealed class DialogAd : Component<DialogAdDescription> {
        /// <summary>
        /// The current story and quest whose events this component listens to, kept so the handlers
        /// can be moved or removed when either one changes.
        /// </summary>
        private Story m_story;
        private Quest m_quest;
        private readonly CoroutineWrapper m_wrapper;
        /// <summary>
        /// A single WaitForSeconds is reused for every tick of the countdown, so the label
        /// refreshes in one-second steps.
        /// </summary>
        private readonly WaitForSeconds m_wait = new WaitForSeconds(1f);

        public DialogAd(IEntity entity, DialogAdDescription description) : base(entity, description) {
            // The countdown coroutine runs on the scene's GameComponent object, so one must exist
            // when this component is built.
            m_wrapper = new CoroutineWrapper(Object.FindObjectOfType<GameComponent>());
        }

        protected override void OnInitialize() {
            base.OnInitialize();

            Description.Watch.onClick.AddListener(OnWatchClick);

            SystemApplication.Focused += OnSystemApplicationFocused;

            Manager.Get<PlayerManager>().Player.WaitChanged += OnWaitChanged;

            Manager.Get<AdManager>().AdShowed += OnAdShowed;
            Manager.Get<StoryManager>().Changed += OnStoryChanged;
        }

        protected override void OnUninitialize() {
            base.OnUninitialize();

            Reset();

            Description.Watch.onClick.RemoveListener(OnWatchClick);

            SystemApplication.Focused -= OnSystemApplicationFocused;

            Manager.Get<PlayerManager>().Player.WaitChanged -= OnWaitChanged;

            Manager.Get<AdManager>().AdShowed -= OnAdShowed;
            Manager.Get<StoryManager>().Changed -= OnStoryChanged;

            // Lets go of the story and its quest, as a change to no story does.
            OnStoryChanged(null);

            m_story = null;
            m_quest = null;
        }

        /// <summary>
        /// Only regaining focus rechecks the wait state; losing focus does nothing.
        /// </summary>
        private void OnSystemApplicationFocused(bool focus) {
            if (focus) {
                OnWaitChanged();
            }
        }

        /// <summary>
        /// Shows the dialog while the player still has to wait and hides it otherwise. It is called
        /// on wait changes, on regained focus and after every quest change.
        /// </summary>
        private void OnWaitChanged() {
            if (Manager.Get<PlayerManager>().Player.IsNeedToWait) {
                Show();
            } else {
                Reset();
            }
        }

        private void OnAdShowed(ShowResult result) {
            switch (result) {
                // A skipped ad leaves the wait unchanged, so the dialog stays up.
                case ShowResult.Skipped: {
                    break;
                }
                case ShowResult.Failed:
                case ShowResult.Finished: {
                    // A finished ad and a failed ad both end the wait at once by setting it to
                    // zero, and then the dialog is hidden.
                    Manager.Get<PlayerManager>().Player.SetWait(0f);

                    Reset();
                    break;
                }
            }
        }

        private void OnStoryChanged(Fog.Model.Stories.Story story) {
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

        /// <summary>
        /// Hides the dialog, moves the Lines.Added handler from the old quest to the new one, then
        /// rechecks the wait for the new quest.
        /// </summary>
        private void OnStoryQuestChanged(Fog.Model.Quests.Quest quest) {
            Reset();

            if (m_quest != null)
                m_quest.Lines.Added -= OnLinesAdded;

            m_quest = quest;

            if (m_quest != null)
                m_quest.Lines.Added += OnLinesAdded;

            OnWaitChanged();
        }

        private void OnLinesAdded(Fog.Model.Lines.Line value) {
            // Lines that arrive while the player manager reports Rebuilding set no wait.
            if (Manager.Get<PlayerManager>().Rebuilding)
                return;

            Fog.Model.Lines.Component.LineAd component = value.Components.TryGet<Fog.Model.Lines.Component.LineAd>();

            if (component != null) {
                // While ads are turned off, a LineAd line sets no wait at all; otherwise the wait
                // becomes that line's Wait value.
                if (!Manager.Get<AdManager>().IsAdTurnOff()) {
                    Manager.Get<PlayerManager>().Player.SetWait(component.Description.Wait);
                }
            }
        }

        /// <summary>
        /// Hides the dialog and stops the countdown. It runs first in every story or quest switch
        /// and on uninitialize.
        /// </summary>
        private void Reset() {
            Description.Root.SetActive(false);

            m_wrapper.Stop();
        }

        private void Show() {
            Description.Root.SetActive(true);
            // The Layout part shows only if an ad is ready at the moment the dialog opens, and it
            // is not checked again during the wait.
            Description.Layout.SetActive(Manager.Get<AdManager>().IsReady());

            m_wrapper.Start(ShowRoutine());
        }

        private void OnWatchClick() {
            Manager.Get<AdManager>().Show();
        }

        private IEnumerator ShowRoutine() {
            // The player and the ad_wait text are read once, when the routine starts.
            Fog.Model.Player.Player player = Manager.Get<PlayerManager>().Player;
            TextDescription text = Manager.Get<LanguageManager>().Texts.Get("ad_wait");

            // The loop ends by itself once IsNeedToWait is false; hiding the dialog is left to the
            // wait and ad handlers.
            while (player.IsNeedToWait) {
                // With ShowTimer on, the label is the text, a line break, then WaitLeft: for
                // example, a WaitLeft of 5 puts 5 on the second line. With ShowTimer off, the
                // label is the text alone.
                Description.Text.text = Description.ShowTimer ? $"{text.Text}\n{player.WaitLeft}" : $"{text.Text}";

                yield return m_wait;
            }
        }
    }
}
