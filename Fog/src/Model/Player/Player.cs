using System;
using Fog.Model.Lines;
using Fog.Model.Quests;
using Fog.Model.Stories;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Manager;
using ALDERIX.Ecs.Entity;
using ALDERIX.Ecs.Property;

namespace Fog.Model.Player
{
    /// <summary>
    /// The player's progress: the running episode, story and quest, the finished episodes and
    /// quests, the running quest's lines and the ad wait. Once initialized it follows StoryManager,
    /// so every change reaches PlayerManager's save.
    /// </summary>
    public sealed class Player : Entity<PlayerDescription>
    {
        private Story m_story;
        private Quest m_quest;

        public Player(IManager manager, PlayerDescription description) : base(manager, description)
        {
        }

        public Property<string> Episode { get; } = new Property<string>(string.Empty);
        public Property<string> Story { get; } = new Property<string>(string.Empty);
        public Property<string> Quest { get; } = new Property<string>(string.Empty);
        public CollectionList<string> Episodes { get; } = new CollectionList<string>();
        public CollectionList<string> Quests { get; } = new CollectionList<string>();
        public CollectionList<LineDescription> Lines { get; } = new CollectionList<LineDescription>();

        /// <summary>
        /// Unix time in seconds when the current wait ends; 0 when there is none.
        /// </summary>
        public long TsWait { get; set; }

        public event Action WaitChanged;

        public bool IsNeedToWait
        {
            get { return WaitLeft > 0; }
        }

        /// <summary>
        /// Whole seconds until the wait ends, 0 when it has ended.
        /// </summary>
        public long WaitLeft
        {
            get { return Math.Max(0, TsWait - DateTimeOffset.UtcNow.ToUnixTimeSeconds()); }
        }

        public void SetWait(float seconds)
        {
            TsWait = seconds > 0 ? DateTimeOffset.UtcNow.ToUnixTimeSeconds() + (long)Math.Ceiling(seconds) : 0;

            WaitChanged?.Invoke();
        }

        public void StopWait()
        {
            SetWait(0F);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Only later changes are followed, so the loaded progress stays until a story starts.
            Manager.Get<StoryManager>().EpisodeChanged += OnEpisodeChanged;
            Manager.Get<StoryManager>().Changed += OnStoryChanged;
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            Manager.Get<StoryManager>().EpisodeChanged -= OnEpisodeChanged;
            Manager.Get<StoryManager>().Changed -= OnStoryChanged;

            OnStoryChanged(null);
            OnQuestChanged(null);
        }

        private void OnEpisodeChanged()
        {
            Episode.Value = Manager.Get<StoryManager>().Episode ?? string.Empty;
        }

        private void OnStoryChanged(Story story)
        {
            if (m_story != null)
            {
                m_story.Changed -= OnQuestChanged;
            }

            m_story = story;

            if (m_story != null)
            {
                m_story.Changed += OnQuestChanged;
            }

            // The saved quest is kept: a story that starts has no quest yet, and one that stops
            // has already reported its quest as gone.
            Story.Value = story?.Description.Id ?? string.Empty;
        }

        private void OnQuestChanged(Quest quest)
        {
            if (m_quest != null)
            {
                m_quest.Lines.Added -= OnLinesAdded;
                m_quest.Lines.Removed -= OnLinesRemoved;
                m_quest.Lines.Cleared -= Lines.Clear;
            }

            m_quest = quest;

            if (m_quest != null)
            {
                m_quest.Lines.Added += OnLinesAdded;
                m_quest.Lines.Removed += OnLinesRemoved;
                m_quest.Lines.Cleared += Lines.Clear;
            }

            // A new quest starts with no lines.
            Lines.Clear();
            Quest.Value = quest?.Description.Id ?? string.Empty;
        }

        private void OnLinesAdded(Line line)
        {
            Lines.Add(line.Description);
        }

        private void OnLinesRemoved(Line line)
        {
            Lines.Remove(line.Description);
        }
    }
}
