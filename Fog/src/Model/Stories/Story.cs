/*
 * Holds one story's state and loads its quests one at a time. StartQuest checks the name against
 * the description's quest table, uninitializes the current quest, cancels any quest still loading,
 * and starts a coroutine that loads the quest description, builds the quest and initializes it.
 * Changing fires as soon as a start is requested. Changed fires only when the Quest property
 * actually changes, including to null on stop. Uninitializing the story stops any loading and
 * releases the current quest.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Fog.Model.Quests;
using ALDERIX.Core.Element;
using ALDERIX.Core.Manager;
using ALDERIX.Unity.Coroutine;

namespace Fog.Model.Stories
{
    [SuppressMessage("ReSharper", "EventNeverSubscribedTo.Global")]
    public sealed class Story : Element<StoryDescription>
    {
        private Quest m_quest;
        private IEnumerator m_questRoutine;

        public Story(IManager manager, StoryDescription description) : base(manager, description)
        {
        }

        public Quest Quest
        {
            get { return m_quest; }
            set
            {
                // Assigning the same quest again raises no Changed event.
                if (m_quest != value)
                {
                    m_quest = value;

                    Changed?.Invoke(m_quest);
                }
            }
        }

        public event Action Changing;
        public event QuestHandler Changed;

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            StopQuest();
        }

        public void StartQuest(string name) // Start new quest instead of previous.
        {
            // An unknown name throws before the current quest is touched, so a bad call leaves the
            // running quest in place.
            if (!Description.Quests.AsDictionary().ContainsKey(name))
            {
                throw new Exception($"Story: specified quest not found: '{name}'.");
            }

            Quest?.Uninitialize();

            // A quest still loading is stopped, so only the newest one is built.
            if (m_questRoutine != null)
            {
                Manager.Get<CoroutineManager>().Stop(m_questRoutine);
            }

            // The iterator body does not run until the coroutine manager first advances it, but
            // the name is captured now.
            m_questRoutine = QuestRoutine(name);

            Manager.Get<CoroutineManager>().Start(m_questRoutine);

            // Changing fires right away, while Changed follows only after the new quest has been
            // loaded and built.
            Changing?.Invoke();
        }

        public void StopQuest() // Stop currently running quest.
        {
            if (m_questRoutine != null)
            {
                Manager.Get<CoroutineManager>().Stop(m_questRoutine);

                m_questRoutine = null;
            }

            Quest?.Uninitialize();
            Quest = null;
        }
        
        private IEnumerator QuestRoutine(string name)
        {
            QuestDescriptionCoroutine coroutine = new QuestDescriptionCoroutine(Manager, name, Description.Quests[name].Path);

            yield return coroutine;

            // Changed subscribers receive the quest before its Initialize call runs.
            Quest = coroutine.Description.Build<Quest>(Manager);
            Quest.Initialize();

            // Cleared when done so a later StartQuest or StopQuest does not try to stop a finished
            // routine.
            m_questRoutine = null;
        }
    }
}
