/*
 * Keeps the single Player model in step with local storage: it loads the player from PlayerPrefs
 * on initialization, writes it back after each change the Player reports, and raises PlayerChanged
 * for listeners. The Rebuilding flag is shared by all methods, so loading, clearing and restoring
 * run without nested saves or change notifications. LoadStory replays a saved session. It starts
 * the saved story, then waits through two one-shot event handlers for the story and the quest to
 * start before adding the saved lines back.
 */
using System;
using System.Text;
using Fog.Model.Lines;
using Fog.Model.Quests;
using Fog.Model.Stories;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Ecs.Property;
using UnityEngine;

namespace Fog.Model.Player
{
    public sealed class PlayerManager : ManagerElement<PlayerManagerDescription>
    {
        public event Action PlayerChanged;

        /// <summary>
        /// Snapshot of the saved line descriptions. LoadStory fills it and OnQuestChanged uses it
        /// and empties it once the saved quest has started.
        /// </summary>
        private readonly CollectionList<LineDescription> m_lines = new CollectionList<LineDescription>();
        /// <summary>
        /// Reused by SavePlayer for every JSON write and cleared before each use, so text from the
        /// previous save never carries over.
        /// </summary>
        private readonly StringBuilder m_builder = new StringBuilder();

        public Player Player { get; }
        public PlayerSerializer PlayerSerializer { get; }
        /// <summary>
        /// Set while player state is being loaded, cleared or restored. While it is true,
        /// SavePlayer and TriggerPlayerChanged do nothing, and the public clear, load and story
        /// methods return at once.
        /// </summary>
        public bool Rebuilding { get; private set; }

        public PlayerManager(IManager manager, PlayerManagerDescription description) : base(manager, description)
        {
            Player = description.Player.Build<Player>(Manager);
            PlayerSerializer = new PlayerSerializer(manager.FactoryManager);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Loading runs before the handlers below are attached, so reading the save does not
            // immediately write it back.
            LoadPlayer();

            Player.Episode.Changed += OnPlayerChanged;
            Player.Episodes.Added += OnQuestsAddedOrRemoved;
            Player.Episodes.Removed += OnQuestsAddedOrRemoved;
            Player.Episodes.Cleared += OnPlayerChanged;
            Player.Story.Changed += OnPlayerChanged;
            Player.Quest.Changed += OnPlayerChanged;
            Player.WaitChanged += OnPlayerChanged;
            Player.Quests.Added += OnQuestsAddedOrRemoved;
            Player.Quests.Removed += OnQuestsAddedOrRemoved;
            Player.Quests.Cleared += OnQuestsCleared;
            Player.Lines.Added += OnLinesAddedOrRemoved;
            Player.Lines.Removed += OnLinesAddedOrRemoved;
            Player.Lines.Cleared += OnLinesCleared;

            // The Player is initialized only after every handler is attached, so any change it
            // reports during initialization reaches the handlers.
            Player.Initialize();
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            // Must detach exactly the handlers attached in OnInitialize, each event paired with
            // the same method, or the Player keeps calling into this manager after
            // uninitialization.
            Player.Episode.Changed -= OnPlayerChanged;
            Player.Episodes.Added -= OnQuestsAddedOrRemoved;
            Player.Episodes.Removed -= OnQuestsAddedOrRemoved;
            Player.Episodes.Cleared -= OnPlayerChanged;
            Player.Story.Changed -= OnPlayerChanged;
            Player.Quest.Changed -= OnPlayerChanged;
            Player.WaitChanged -= OnPlayerChanged;
            Player.Quests.Added -= OnQuestsAddedOrRemoved;
            Player.Quests.Removed -= OnQuestsAddedOrRemoved;
            Player.Quests.Cleared -= OnQuestsCleared;
            Player.Lines.Added -= OnLinesAddedOrRemoved;
            Player.Lines.Removed -= OnLinesAddedOrRemoved;
            Player.Lines.Cleared -= OnLinesCleared;

            Player.Uninitialize();
        }

        public void ClearPlayer()
        {
            // Resets the player through the normal deserializer, using data with no dictionary
            // behind it. Every field read in PlayerSerializer.OnDeserialize then falls back to its
            // TryGet default, and the three lists are cleared before anything is read.
            if (Rebuilding) return;

            Rebuilding = true;

            PlayerSerializer.Deserialize(Player, new SerializeDataJson("player", null));

            Rebuilding = false;
        }

        public void LoadPlayer()
        {
            if (Rebuilding) return;

            Rebuilding = true;

            // Unity returns an empty string when nothing is stored under this key. SavePlayer
            // writes the same key.
            string playerJson = PlayerPrefs.GetString("save");
            
            var playerDictionary = SerializeJsonUtility.From(playerJson);

            PlayerSerializer.Deserialize(Player, new SerializeDataJson("player", playerDictionary));

            Rebuilding = false;
        }

        public void LoadStory()
        {
            if (Rebuilding) return;

            Rebuilding = true;

            // Each part is restored only if it was saved. An empty episode leaves the
            // StoryManager's episode untouched, and an empty story skips starting anything.
            if (!string.IsNullOrEmpty(Player.Episode))
            {
                Manager.Get<StoryManager>().Episode = Player.Episode;
            }

            if (!string.IsNullOrEmpty(Player.Story))
            {
                if (!string.IsNullOrEmpty(Player.Quest))
                {
                    // Copying now keeps the set of lines to restore independent of anything that
                    // happens to Player.Lines while the story and quest start.
                    m_lines.Clear();

                    for (int i = 0; i < Player.Lines.Count; i++)
                    {
                        m_lines.Add(Player.Lines[i]);
                    }

                    // Subscribed before StartStory so the change raised by starting the story is
                    // not missed. With no saved quest, the story starts without any line restore.
                    Manager.Get<StoryManager>().Changed += OnStoryChanged;
                }

                Manager.Get<StoryManager>().StartStory(Player.Story);
            }

            Rebuilding = false;
        }

        public void SavePlayer()
        {
            if (Rebuilding) return;

            m_builder.Clear();
            
            // Every handler below calls this, so each single edit rewrites the whole save.
            var json = PlayerSerializer.Serialize(Player);
            
            var playerJson = SerializeJsonUtility.To(json.Dictionary, m_builder);

            PlayerPrefs.SetString("save", playerJson);
        }

        private void TriggerPlayerChanged()
        {
            if (!Rebuilding)
            {
                PlayerChanged?.Invoke();
            }
        }

        private void OnPlayerChanged()
        {
            // Every handler saves first and then notifies, so PlayerChanged listeners run after
            // the new state has been written to PlayerPrefs.
            SavePlayer();
            TriggerPlayerChanged();
        }

        private void OnPlayerChanged(IProperty property)
        {
            SavePlayer();
            TriggerPlayerChanged();
        }

        private void OnQuestsAddedOrRemoved(string value)
        {
            SavePlayer();
            TriggerPlayerChanged();
        }

        private void OnQuestsCleared()
        {
            SavePlayer();
            TriggerPlayerChanged();
        }

        private void OnLinesAddedOrRemoved(LineDescription value)
        {
            SavePlayer();
            TriggerPlayerChanged();
        }

        private void OnLinesCleared()
        {
            SavePlayer();
            TriggerPlayerChanged();
        }

        private void OnStoryChanged(Story story)
        {
            // Rebuilding is raised around StartQuest so the change it causes is neither saved nor
            // reported partway through. The flag is cleared at the end whatever its earlier value
            // was.
            Rebuilding = true;

            // Unsubscribing first makes this handler run only once. The quest handler is attached
            // before StartQuest, for the same reason the story handler was attached before
            // StartStory.
            Manager.Get<StoryManager>().Changed -= OnStoryChanged;

            Manager.Get<StoryManager>().Story.Changed += OnQuestChanged;
            Manager.Get<StoryManager>().Story.StartQuest(Player.Quest);

            Rebuilding = false;
        }

        private void OnQuestChanged(Quest quest)
        {
            Rebuilding = true;

            Manager.Get<StoryManager>().Story.Changed -= OnQuestChanged;

            // Each saved description is rebuilt into a live Line and added straight to the new
            // quest's Lines in saved order, without going through Quest.Next.
            for (int i = 0; i < m_lines.Count; i++)
            {
                var line = m_lines[i].Build<Line>(Manager);

                line.Initialize();

                Manager.Get<StoryManager>().Story.Quest.Lines.Add(line);
            }

            m_lines.Clear();

            // The flag is dropped before saving because SavePlayer returns without writing while
            // it is set. This one save records the restored state.
            Rebuilding = false;

            SavePlayer();
        }
    }
}
