/*
 * Drives the main menu from the player's progress. UpdateState decides which of Start, Continue
 * and Restart are shown and whether the episode-complete banner appears, and it runs again
 * whenever StoryManager reports a story change. Start begins a fresh run. Continue hides the menu
 * over a running story, reloads a saved story, or starts the episode after the last finished one.
 * Restart opens the MenuRestart dialog on the same entity.
 */
using System.Collections.Generic;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Core.Update;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Fog.View.Sounds;
using ALDERIX.State.GameObjects;
using Fog.Model.Player;
using Fog.Model.Stories;
using Fog.Model.Texts;
using Fog.Model.Language;
using ALDERIX.Core.Collections;
using System.Linq;
using Fog.Model.Analytics;

namespace Fog.View.Menu
{
    public sealed class MenuMain : Component<MenuMainDescription>
    {
        public MenuMain(IEntity entity, MenuMainDescription description)
            : base(entity, description)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            Manager.Get<StoryManager>().Changed += OnStoryChanged;

            Description.Start.onClick.AddListener(OnStartButtonClick);
            Description.Continue.onClick.AddListener(OnContinueButtonClick);
            Description.Restart.onClick.AddListener(OnRestartButtonClick);
            
            Manager.Get<UpdateManager>().Update.Add(Update);
            
            UpdateState();
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();
            
            Manager.Get<StoryManager>().Changed -= OnStoryChanged;

            Description.Start.onClick.RemoveListener(OnStartButtonClick);
            Description.Continue.onClick.RemoveListener(OnContinueButtonClick);
            Description.Restart.onClick.RemoveListener(OnRestartButtonClick);

            Manager.Get<UpdateManager>().Update.Remove(Update);
        }

        private void Update()
        {
            Story story = Manager.Get<StoryManager>().Story;
            
            // Reads MenuRestart from this component's own entity, where MenuViewComponent
            // registers it alongside MenuMain.
            var restart = Entity.Components.Get<MenuRestart>();
            
            if (Description.Root.activeSelf)
            {
                if (story != null)
                {
                    // While the restart dialog's root is active, Escape is left to MenuRestart,
                    // which closes the dialog.
                    if (!restart.Description.Root.activeSelf)
                    {
                        if (Input.GetKeyDown(KeyCode.Escape))
                        {
                            OnContinueButtonClick();
                            
                            Fog.View.Sounds.SoundManager.PlaySound("button", false);
                        }
                    }                    
                }
            }
        }

        private void OnStoryChanged(Story story)
        {
            UpdateState();
        }

        private void UpdateState()
        {
            Player player = Manager.Get<PlayerManager>().Player;
            Story story = Manager.Get<StoryManager>().Story;
            CollectionDictionary<string, StoryEpisodeDescription> episodes = Manager.Get<StoryManager>().Description.Episodes;

            // The menu is visible only while no story is running; OnContinueButtonClick hides it
            // when a story is running.
            Description.Root.SetActive(story == null);

            // Example with 3 episodes in the description. A new player (no saved story, 0
            // episodes) sees only Start. After 1 episode, Continue and Restart show. After all 3,
            // won is true, Continue hides unless a story is saved, and Restart stays.
            var startable = story == null && string.IsNullOrEmpty(player.Story) && player.Episodes.Count == 0;
            var won = player.Episodes.Count > 0 && player.Episodes.Count == episodes.Count;
            var continuable = !string.IsNullOrEmpty(player.Story) || (player.Episodes.Count > 0 && player.Episodes.Count != episodes.Count);
            var restartable = continuable || won;
            
            Description.Start.gameObject.SetActive(startable);
            Description.Continue.gameObject.SetActive(continuable);
            Description.Restart.gameObject.SetActive(restartable);
            
            Description.CompleteEpisodeRoot.SetActive(won);
            
            if (won)
            {
                // When won is true, Episodes is non-empty, so Last gives the final finished
                // episode, whose name fills the banner.
                OnSetEpisodeComplete(player.Episodes.Last());
            }
        }

        private void OnStartButtonClick()
        {
            // The player is cleared first, so the first episode starts against a cleared player.
            Manager.Get<PlayerManager>().ClearPlayer();
            Manager.Get<StoryManager>().StartFirstEpisode();
        }

        private void OnContinueButtonClick()
        {
            Story story = Manager.Get<StoryManager>().Story;
            
            // When a story is already running, Continue only hides the menu; Escape in Update
            // takes this same path.
            if (story != null)
            {
                Description.Root.SetActive(false);
            }
            else
            {
                Player player = Manager.Get<PlayerManager>().Player;

                // A saved story is reloaded; otherwise play moves on from the last finished
                // episode.
                if (!string.IsNullOrEmpty(player.Story))
                {
                    Manager.Get<PlayerManager>().LoadStory();
                }
                else
                {
                    // Before starting the next episode, this branch sends the player's story,
                    // episode count and episode to analytics.
                    Manager.Get<AnalyticsManager>().Send("OnContinueButtonClick", new Dictionary<string, object>
                    {
                        { "player.story.value", player.Story.Value },
                        { "player.episodes.count", player.Episodes.Count },
                        { "player.episode.value", player.Episode.Value },
                    });

                    string last = Manager.Get<PlayerManager>().Player.Episodes.Last();
                    StoryEpisodeDescription description = Manager.Get<StoryManager>().Description.Episodes[last];
                    
                    // The next episode is the Next field of the last finished episode's
                    // description, looked up by that episode's key.
                    Manager.Get<StoryManager>().StartEpisode(description.Next);
                }
            }
        }

        private void OnRestartButtonClick()
        {
            var component = Entity.Components.TryGet<MenuRestart>();

            if (component == null)
                return;
            
            component.Description.Root.SetActive(true);
        }
        
        private void OnSetEpisodeComplete(string episode)
        {
            StoryEpisodeDescription description = Manager.Get<StoryManager>().Description.Episodes[episode];
            
            // "episode_end" is used as a format string, and the episode's localized name is passed
            // as its first argument, so a "{0}" placeholder in that text receives the name.
            TextDescription end = Manager.Get<LanguageManager>().Texts["episode_end"];
            TextDescription name = Manager.Get<LanguageManager>().Texts[description.Name];
            
            Description.CompleteEpisode.text = string.Format(end.Text, name.Text);
        }
    }
}
