/*
 * Records the given quest as done on the player and, once every quest of the current story is
 * done, either completes the episode and starts the next one or ends the story, or else starts the
 * next story; otherwise it only stops the quest. A positive Delay starts a real-time coroutine at
 * initialization, and Execute ignores calls until that coroutine finishes.
 */
using System;
using System.Collections;
using System.Linq;
using Fog.Model.Player;
using Fog.Model.Stories;
using ALDERIX.Core.Description;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Unity.Coroutine;
using UnityEngine;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line to quests class.
    /// </summary>
    public sealed class LineToQuests : Component<LineToQuestsDescription>, ILineComponent
    {
        /// <summary>
        /// Set while the delay coroutine runs; Routine resets it to null when the wait ends, which
        /// lets Execute act.
        /// </summary>
        private IEnumerator m_routine;

        /// <summary>
        /// Creates line to quests instance.
        /// </summary>
        /// <param name="entity">The entity instance.</param>
        /// <param name="description">The description instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="entity"/> is null.
        /// Thrown when <paramref name="description"/> is null.
        /// </exception>
        public LineToQuests(IEntity entity, LineToQuestsDescription description) : base(entity, description)
        {
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // With Delay zero or below no coroutine starts, so Execute acts at once.
            if (Description.Delay > 0)
            {
                m_routine = Routine(Description.Delay);

                Manager.Get<CoroutineManager>().Start(m_routine);
            }
        }

        /// <inheritdoc />
        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            // Stops a wait that is still pending so the coroutine does not run after the component
            // is uninitialized.
            if (m_routine != null)
            {
                Manager.Get<CoroutineManager>().Stop(m_routine);
            }
        }

        /// <inheritdoc />
        public void Execute(Quests.Quest quest)
        {
            if (m_routine == null)
            {
                Player.Player player = Manager.Get<PlayerManager>().Player;
                Story story = Manager.Get<StoryManager>().Story;

                var completed = true;

                // Added before the check so the current quest counts as done.
                player.Quests.Add(quest.Description.Id);

                foreach (var pair in story.Description.Quests)
                {
                    // One missing key is enough: with story quests a and b and a player holding
                    // only a, completed stays false.
                    if (!player.Quests.AsList().Contains(pair.Key))
                    {
                        completed = false;
                        break;
                    }
                }

                if (completed)
                {
                    StoryEpisodeDescription episode = Manager.Get<StoryManager>().EpisodeDescription;

                    // Only the episode's last story completes the episode; any other story moves
                    // on to its NextStory.
                    if (story.Description.Id == episode.LastStory)
                    {
                        // Complete current episode.
                        string id = Manager.Get<StoryManager>().Episode;

                        if (!player.Episodes.AsList().Contains(id))
                        {
                            player.Episodes.Add(id);
                        }

                        // Check next episode.
                        string next = episode.Next;

                        // A null or empty Next means there is no further episode, so the story is
                        // stopped.
                        if (!string.IsNullOrEmpty(next))
                        {
                            Manager.Get<StoryManager>().StartEpisode(next);
                        }
                        else
                        {
                            Manager.Get<StoryManager>().StopStory();
                        }
                    }
                    else
                    {
                        Manager.Get<StoryManager>().StartStory(story.Description.NextStory);
                    }
                }
                else
                {
                    story.StopQuest();
                }
            }
        }

        private IEnumerator Routine(float delay)
        {
            yield return new WaitForSecondsRealtime(delay);

            m_routine = null;
        }
    }
}
