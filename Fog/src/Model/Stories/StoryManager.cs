/*
 * Tracks the current episode and story and loads stories one at a time. StartEpisode sets the
 * episode and starts its first story. StartStory requires an episode, uninitializes the current
 * story, cancels any story still loading, and runs a coroutine that loads the story description,
 * builds the Story and initializes it. StopStory cancels loading, clears the episode and story,
 * and reports which episode stopped. Changing fires when a start is requested, Changed when the
 * story is assigned, and EpisodeChanged on every episode assignment.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Fog.Model.Analytics;
using ALDERIX.Core.Manager;
using ALDERIX.Unity.Coroutine;

namespace Fog.Model.Stories
{
    [SuppressMessage("ReSharper", "EventNeverSubscribedTo.Global")]
    public sealed class StoryManager : ManagerElement<StoryManagerDescription>
    {
        private string m_episode;
        private Story m_story;
        private IEnumerator m_storyRoutine;

        public StoryManager(IManager manager, StoryManagerDescription description) : base(manager, description)
        {
        }

        public string Episode
        {
            get { return m_episode; }
            set
            {
                // Unlike Story.Quest, this setter raises its event even when the value is
                // unchanged.
                m_episode = value;

                EpisodeChanged?.Invoke();
            }
        }

        /// <summary>
        /// Both lookups use the current Episode, so they only mean something while an episode is
        /// selected.
        /// </summary>
        public string EpisodeNext
        {
            get { return Description.Episodes[Episode].Next; }
        }

        public StoryEpisodeDescription EpisodeDescription
        {
            get { return Description.Episodes[Episode]; }
        }

        public Story Story
        {
            get { return m_story; }
            set
            {
                m_story = value;

                Changed?.Invoke(m_story);
            }
        }

        public event Action EpisodeChanged;

        public event Action Changing; // Before Changed event.
        public event StoryHandler Changed;

        public event Action<string> Stopped;

        public void StartFirstEpisode()
        {
            StartEpisode(Description.FirstEpisode);
        }

        public void StartEpisode(string episodeId)
        {
            // Set first because StartStory refuses to run with no episode selected.
            Episode = episodeId;

            StartStory(Description.Episodes[episodeId].FirstStory);
        }

        public void StartStory(string name)
        {
            if (string.IsNullOrEmpty(m_episode))
            {
                // The failure is reported to analytics before the exception is thrown.
                Manager.Get<AnalyticsManager>().SendMessage("StoryManager.StartStory", "Can not start story, episode not selected.");

                throw new InvalidOperationException("Can not start story, episode not selected.");
            }

            Story?.Uninitialize();

            // A story still loading is stopped, so only the newest one is built.
            if (m_storyRoutine != null)
            {
                Manager.Get<CoroutineManager>().Stop(m_storyRoutine);
            }

            // The episode is passed in now, so the routine loads from the episode that is current
            // at this call.
            m_storyRoutine = StoryRoutine(m_episode, name);

            Manager.Get<CoroutineManager>().Start(m_storyRoutine);

            Changing?.Invoke();
        }

        public void StopStory()
        {
            if (m_storyRoutine != null)
            {
                Manager.Get<CoroutineManager>().Stop(m_storyRoutine);

                m_storyRoutine = null;
            }

            // Captured before clearing so Stopped reports the episode that was running; the events
            // fire as EpisodeChanged, then Changed with null, then Stopped.
            string lastEpisode = Episode;

            Episode = string.Empty;

            Story?.Uninitialize();
            Story = null;

            Stopped?.Invoke(lastEpisode);
        }

        private IEnumerator StoryRoutine(string episode, string story)
        {
            StoryDescriptionCoroutine coroutine = new StoryDescriptionCoroutine(Manager, story, Description.Episodes[episode].Stories[story]);

            yield return coroutine;

            Story = coroutine.Description.Build<Story>(Manager);
            Story.Initialize();

            // Cleared so a later StartStory or StopStory does not try to stop a finished routine.
            m_storyRoutine = null;
        }
    }
}
