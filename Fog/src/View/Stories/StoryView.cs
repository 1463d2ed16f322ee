/*
 * Shows the running story's quests that the player has not yet done, one at a time, and starts the
 * selected quest. UpdateState rebuilds QuestNames whenever the story or the player changes. The
 * left and right buttons move QuestIndex, whose setter raises QuestIndexChanged.
 * OnQuestIndexChanged then fills in the caption, description, arrows and card images. Play
 * subscribes a one-shot handler to the story and starts the quest at QuestIndex.
 */
using ALDERIX.Core.Update;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ALDERIX.Core.Element;
using System;
using System.Collections.Generic;
using Fog.Model.Stories;
using Fog.Model.Quests;
using Fog.Model.Player;
using Fog.Model.Texts;
using System.Linq;

namespace Fog.View.Stories
{
    public sealed class StoryView : Component<StoryViewDescription>
    {
        private int m_questIndex;

        public List<string> QuestNames { get; } = new List<string>();

        public StoryView(IEntity entity, StoryViewDescription description) : base(entity, description)
        {
        }
        
        public int QuestIndex
        {
            get { return m_questIndex; }
            // The event fires only on a real change, so setting the same index twice refreshes
            // nothing.
            set
            {
                if (m_questIndex != value)
                {
                    m_questIndex = value;
                    QuestIndexChanged?.Invoke(m_questIndex);
                }
            }
        }

        public event Action<int> QuestIndexChanged;

        protected override void OnInitialize()
        {
            base.OnInitialize();

            Manager.Get<StoryManager>().Changed += OnStoryChanged;
            
            Manager.Get<PlayerManager>().PlayerChanged += OnPlayerChanged;

            Description.Play.onClick.AddListener(OnPlayButtonClick);
            Description.Left.onClick.AddListener(OnLeftButtonClick);
            Description.Right.onClick.AddListener(OnRightButtonClick);

            QuestIndexChanged += OnQuestIndexChanged;
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            Manager.Get<StoryManager>().Changed -= OnStoryChanged;
            
            Manager.Get<PlayerManager>().PlayerChanged -= OnPlayerChanged;

            Description.Play.onClick.RemoveListener(OnPlayButtonClick);
            Description.Left.onClick.RemoveListener(OnLeftButtonClick);
            Description.Right.onClick.RemoveListener(OnRightButtonClick);
            
            QuestIndexChanged -= OnQuestIndexChanged;
        }

        private void UpdateState()
        {
            QuestNames.Clear();

            // The field is reset directly, without raising the event, so the later QuestIndex = 0
            // always counts as a change and refreshes the panel even if the index was already 0.
            m_questIndex = -1;

            Story story = Manager.Get<StoryManager>().Story;
            
            string storyQuest = Manager.Get<PlayerManager>().Player.Quest.Value;
            
            // The overlay is shown while the player's current quest value is non-empty.
            Description.Overlay.SetActive(!string.IsNullOrEmpty(storyQuest));
            
            Description.Root.SetActive(story != null);

            if (story != null)
            {
                // When a story exists, this overrides the line above: the panel shows only while
                // no quest is active in that story.
                Description.Root.SetActive(story.Quest == null);

                Player player = Manager.Get<PlayerManager>().Player;

                foreach (KeyValuePair<string, StoryQuestDescription> pair in story.Description.Quests)
                {
                    // Quests already in the player's Quests list are left out.
                    if (!player.Quests.AsList().Contains(pair.Key))
                    {
                        QuestNames.Add(pair.Key);
                    }
                }
                
                QuestIndex = 0;
            }
        }

        private void OnPlayButtonClick()
        {
            // OnQuestChanged unsubscribes this handler, so it runs only for the first change after
            // this start.
            Manager.Get<StoryManager>().Story.Changed += OnQuestChanged;
            
            Manager.Get<StoryManager>().Story.StartQuest(QuestNames[QuestIndex]);
            
            Description.Root.SetActive(false);
        }

        private void OnQuestChanged(Quest quest)
        {
            Manager.Get<StoryManager>().Story.Changed -= OnQuestChanged;

            Manager.Get<StoryManager>().Story.Quest.First();
        }

        private void OnLeftButtonClick()
        {
            if (QuestIndex > 0)
            {
                QuestIndex -= 1;
            }
        }

        private void OnRightButtonClick()
        {
            if (QuestIndex < QuestNames.Count - 1)
            {
                QuestIndex += 1;
            }
        }

        private void OnQuestIndexChanged(int index)
        {
            // With no remaining quests, QuestNames is empty, so index 0 fails this check and the
            // panel keeps its previous contents.
            if (index < 0 || index >= QuestNames.Count)
                return;
            
            Story story = Manager.Get<StoryManager>().Story;

            StoryQuestDescription quest = story.Description.Quests[QuestNames[QuestIndex]];
            
            TextDescription caption = story.Description.GetTextDescription(quest.NameText);
            TextDescription description = story.Description.GetTextDescription(quest.DescriptionText);

            // A missing text description shows a fixed fallback string instead of failing.
            Description.Caption.text = caption?.Text ?? "Text is missing.";
            Description.Description.text = description?.Text ?? "Text is missing.";

            Description.Left.gameObject.SetActive(index > 0);
            // With 3 quests, the left arrow shows at indexes 1 and 2 and the right arrow at 0 and
            // 1. These match the bounds that OnLeftButtonClick and OnRightButtonClick enforce.
            Description.Right.gameObject.SetActive(index < QuestNames.Count - 1);

            var cardIndex = 0;
            
            foreach (KeyValuePair<string, StoryQuestCardDescription> pair in quest.Cards)
            {
                // Cards beyond the number of cells are not shown.
                if (cardIndex >= Description.Cells.Count)
                    break;

                Description.Cells[cardIndex].sprite = pair.Value.Sprite;

                cardIndex++;
            }

            // Cells past this quest's cards show none, not the previous quest's.
            for (; cardIndex < Description.Cells.Count; cardIndex++)
            {
                Description.Cells[cardIndex].sprite = null;
            }
        }

        private void OnStoryChanged(Story story)
        {
            UpdateState();
        }

        private void OnPlayerChanged()
        {
            UpdateState();
        }
    }
}
