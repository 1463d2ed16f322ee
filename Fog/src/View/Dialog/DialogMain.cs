/*
 * Shows the lines of the current quest as view objects created under Layout. It follows the chain
 * from story to quest to lines: a story change moves its handler to the new story's Changed event,
 * and a quest change moves the Added, Removed and Cleared handlers to the new quest's lines. Each
 * switch destroys the old views. A full-screen button executes the newest line when that line's
 * type equals ScreenButtonLineType. An Update hook opens the main menu on Escape when no other
 * panel is in the way.
 */
using System.Collections.Generic;
using System.Linq;
using ALDERIX.Core.Update;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using Fog.Model.Lines;
using Fog.Model.Quests;
using Fog.Model.Stories;
using Fog.View.Lines;
using Fog.View.Sounds;
using UnityEngine;

namespace Fog.View.Dialog {
    public sealed class DialogMain : Component<DialogMainDescription> {
        private Story m_story;
        private Quest m_quest;
        /// <summary>
        /// Whether MainRoot was active at the end of the previous frame.
        /// </summary>
        private bool m_menuState;

        public List<LineViewComponent> Lines { get; } = new List<LineViewComponent>();

        public DialogMain(IEntity entity, DialogMainDescription description) : base(entity, description) {
        }

        protected override void OnInitialize() {
            base.OnInitialize();

            Description.ScreenButton.onClick.AddListener(OnScreenButtonClick);

            Manager.Get<StoryManager>().Changed += OnStoryChanged;
            Manager.Get<UpdateManager>().Update.Add(Update);
        }

        protected override void OnUninitialize() {
            base.OnUninitialize();

            Description.ScreenButton.onClick.RemoveListener(OnScreenButtonClick);

            Manager.Get<StoryManager>().Changed -= OnStoryChanged;
            Manager.Get<UpdateManager>().Update.Remove(Update);

            // Lets go of the story and its quest, as a change to no story does.
            OnStoryChanged(null);

            Clear();

            m_story = null;
            m_quest = null;
        }
        
        private void Update() {
            // Opens the menu only if it was inactive last frame and is still inactive now, the
            // overlay is hidden and the inventory's state value is 0. So a frame in which the menu
            // has just closed does not reopen it on the same key press.
            if (!m_menuState && m_menuState == Description.MainRoot.activeSelf && !Description.OverlayRoot.activeSelf && Description.InventoryState.State == 0 && Input.GetKeyDown(KeyCode.Escape)) {
                Description.MainRoot.SetActive(true);

                SoundManager.PlaySound("button");
            }

            m_menuState = Description.MainRoot.activeSelf;
        }

        /// <summary>
        /// Each view's entity is uninitialized before its object is destroyed, then the list is
        /// emptied.
        /// </summary>
        public void Clear() {
            for (int i = 0; i < Lines.Count; i++) {
                var line = Lines[i];

                line.Entity.Uninitialize();

                Object.Destroy(line.gameObject);
            }

            Lines.Clear();
        }

        private void OnStoryChanged(Story story) {
            if (m_story != null)
                m_story.Changed -= OnStoryQuestChanged;

            // The old story's quest is let go too, so its lines no longer reach this dialog.
            if (m_quest != null) {
                m_quest.Lines.Added -= OnLinesAdded;
                m_quest.Lines.Removed -= OnLinesRemoved;
                m_quest.Lines.Cleared -= OnLinesCleared;
            }

            m_quest = null;

            Clear();

            m_story = story;

            if (m_story != null)
                m_story.Changed += OnStoryQuestChanged;
        }

        /// <summary>
        /// The Quests object is shown only while there is no quest. Old views are cleared before
        /// the handlers move to the new quest.
        /// </summary>
        private void OnStoryQuestChanged(Quest quest) {
            Description.Quests.SetActive(quest == null);

            if (m_quest != null) {
                m_quest.Lines.Added -= OnLinesAdded;
                m_quest.Lines.Removed -= OnLinesRemoved;
                m_quest.Lines.Cleared -= OnLinesCleared;
            }

            Clear();

            m_quest = quest;

            if (m_quest != null) {
                m_quest.Lines.Added += OnLinesAdded;
                m_quest.Lines.Removed += OnLinesRemoved;
                m_quest.Lines.Cleared += OnLinesCleared;
            }
        }

        private void OnLinesAdded(Line value) {
            // A line whose type has no prefab gets no view and leaves the screen button as it was.
            DialogLinePrefab prefab = Description.GetPrefab(value.Description.LineType);

            if (prefab != null) {
                var line = Object.Instantiate(prefab.Prefab, Description.Layout);
                line.Line = value;

                Lines.Add(line);

                // The screen button follows the newest mapped line. For example, a text line shows
                // it, and a later line of another type hides it again.
                Description.ScreenButton.gameObject.SetActive(value.Description.LineType == Description.ScreenButtonLineType);
            }
        }

        private void OnLinesRemoved(Line value) {
            // Views are matched by line Id, and only the first match is removed.
            int index = Lines.FindIndex(x => x.Line.Description.Id == value.Description.Id);

            if (index >= 0) {
                Lines[index].Entity.Uninitialize();

                Object.Destroy(Lines[index].gameObject);

                Lines.RemoveAt(index);
            }
        }

        private void OnLinesCleared() {
            Clear();
        }

        private void OnScreenButtonClick() {
            // The button can stay up after the lines are cleared or removed; a tap then does nothing.
            LineViewComponent line = Lines.LastOrDefault();

            if (line != null && line.Line.Description.LineType == Description.ScreenButtonLineType) {
                // The line is executed with the quest that is current at the time of the click.
                line.Line.Execute(m_quest);
            }
        }
    }
}
