/*
 * Drives a fade overlay during startup and during story or quest switches. Once every manager
 * reports it is initialized, it fills the loading label with localized text. It then starts a
 * coroutine that loads the UI scene and fades the overlay out when the load completes. Each
 * Changing event, from the story manager or from the current story, fades the overlay in, and each
 * matching Changed event fades it out. Quest handlers are attached to one story at a time and move
 * when a new story arrives. OnUninitialize stops a running load and removes every subscription.
 */
using System.Collections;
using Fog.Model.Language;
using Fog.Model.Quests;
using Fog.Model.Stories;
using Fog.Model.Texts;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Unity.Coroutine;
using ALDERIX.Unity.Initialize;
using ALDERIX.Unity.Scenes;
using UnityEngine.UI;

namespace Fog.View.Systems
{
    public sealed class SystemView : Component<SystemViewDescription>
    {
        /// <summary>
        /// Non-null only while the UI scene load is running, so OnUninitialize can stop it; the
        /// routine clears it when it ends.
        /// </summary>
        private IEnumerator m_loadUIRoutine;
        /// <summary>
        /// The story whose quest events are currently subscribed, kept so the handlers can be
        /// removed when it is replaced or on teardown.
        /// </summary>
        private Story m_story;

        public SystemView(IEntity entity, SystemViewDescription description) : base(entity, description)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            Manager.Get<InitializeManager>().ManagersInitialized += OnManagersInitialized;
            Manager.Get<StoryManager>().Changing += OnStoryChanging;
            Manager.Get<StoryManager>().Changed += OnStoryChanged;
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            if (m_loadUIRoutine != null)
            {
                Manager.Get<CoroutineManager>().Stop(m_loadUIRoutine);
                m_loadUIRoutine = null;
            }

            Manager.Get<InitializeManager>().ManagersInitialized -= OnManagersInitialized;
            Manager.Get<StoryManager>().Changing -= OnStoryChanging;
            Manager.Get<StoryManager>().Changed -= OnStoryChanged;

            if (m_story != null)
            {
                m_story.Changing -= OnQuestChanging;
                m_story.Changed -= OnQuestChanged;
            }

            m_story = null;
        }

        private void OnManagersInitialized()
        {
            TextDescription loading = Manager.Get<LanguageManager>().Texts.TryGet("loading");
            // If the "loading" text is missing, the label is left empty instead of throwing.
            Description.Loading.text = loading?.Text ?? string.Empty;

            m_loadUIRoutine = LoadUIRoutine();
            Manager.Get<CoroutineManager>().Start(m_loadUIRoutine);
        }

        private void OnStoryChanged(Story story)
        {
            Description.FadeGroup.Fadeout();

            // Detach from the previous story first, or its quest changes would keep fading the
            // overlay.
            if (m_story != null)
            {
                m_story.Changing -= OnQuestChanging;
                m_story.Changed -= OnQuestChanged;
            }

            m_story = story;

            // A null story is accepted and simply leaves no quest handlers attached.
            if (m_story != null)
            {
                m_story.Changing += OnQuestChanging;
                m_story.Changed += OnQuestChanged;
            }
        }

        private void OnStoryChanging()
        {
            Description.FadeGroup.Fade(true, true);
        }

        private void OnQuestChanging()
        {
            Description.FadeGroup.Fade(true, true);
        }

        private void OnQuestChanged(Quest quest)
        {
            Description.FadeGroup.Fadeout();
        }

        private IEnumerator LoadUIRoutine()
        {
            var scene = new SceneDescription
            {
                ScenePath = Description.UIScenePath
            };

            ICoroutine coroutine = Manager.Get<SceneManager>().Load(scene);

            // Waits for the scene manager's load to finish before fading out, so the overlay
            // covers the loading period.
            yield return coroutine;

            Description.FadeGroup.Fadeout();

            m_loadUIRoutine = null;
        }
    }
}
