/*
 * Shows an end-of-episode panel. It subscribes to the story manager's Stopped event on
 * initialization and unsubscribes on uninitialization. When an episode stops, it builds a message
 * from a localized template and the episode's localized name, then reveals the panel; its button
 * hides the panel again.
 */
using Fog.Model.Language;
using Fog.Model.Player;
using Fog.Model.Stories;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Menu
{
    public sealed class MenuEpisodeEnd : ALDERIX.Ecs.Component.Component<MenuEpisodeEndDescription>
    {
        public MenuEpisodeEnd(IEntity entity, MenuEpisodeEndDescription description) : base(entity, description)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            Description.Button.onClick.AddListener(OnButtonClick);

            Manager.Get<StoryManager>().Stopped += OnStopped;
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            Description.Button.onClick.RemoveListener(OnButtonClick);

            Manager.Get<StoryManager>().Stopped -= OnStopped;
        }

        private void OnButtonClick()
        {
            Description.Root.SetActive(false);
        }

        private void OnStopped(string episode)
        {
            var storyManager = Manager.Get<StoryManager>();
            // These are indexer lookups: the episode id, the "episode_end" key and the episode's
            // name must all exist in their tables.
            StoryEpisodeDescription description = storyManager.Description.Episodes[episode];
            var languageManager = Manager.Get<LanguageManager>();
            Model.Texts.TextDescription end = languageManager.Texts["episode_end"];
            Model.Texts.TextDescription name = languageManager.Texts[description.Name];

            // The template receives the episode name as {0}; for example "{0} is over" with the
            // name "Prologue" gives "Prologue is over".
            Description.Text.text = string.Format(end.Text, name.Text);

            // The text is set before the panel becomes visible, so it does not appear with the
            // previous message.
            Description.Root.SetActive(true);
        }
    }
}
