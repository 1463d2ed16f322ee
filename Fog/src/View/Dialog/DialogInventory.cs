/*
 * Shows the player's inventory as a fixed row of slot images inside a panel that opens and closes.
 * On initialize it creates SlotsCount slot instances under Root. After that it refills them
 * whenever an item is added or removed, the story changes, or the current story's quest changes.
 * The panel is opened and closed through the StateRectTransform, either by toggling with the
 * button or by pressing Escape while it is open. An Update hook, registered with the
 * UpdateManager, polls for Escape every frame.
 */
using System.Collections.Generic;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Update;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using Fog.Model.Items;
using Fog.Model.Player;
using Fog.Model.Player.Components;
using Fog.Model.Quests;
using Fog.Model.Stories;
using Fog.View.Sounds;
using UnityEngine;

namespace Fog.View.Dialog {
    public sealed class DialogInventory : Component<DialogInventoryDescription> {
        /// <summary>
        /// The inventory and the story whose events are subscribed, kept so the handlers can be
        /// removed on uninitialize or on a story change.
        /// </summary>
        private Inventory m_inventory;
        private Story m_story;

        public CollectionList<DialogInventorySlotComponent> Slots { get; } = new CollectionList<DialogInventorySlotComponent>();

        public DialogInventory(IEntity entity, DialogInventoryDescription description) : base(entity, description) {
        }

        protected override void OnInitialize() {
            base.OnInitialize();

            for (int i = 0; i < Description.SlotsCount; i++) {
                Slots.Add(Object.Instantiate(Description.SlotPrefab, Description.Root));
            }

            Description.Button.onClick.AddListener(OnButtonClick);

            m_inventory = Manager.Get<PlayerManager>().Player.Components.Get<Inventory>();
            m_inventory.Items.Added += OnItemsAdded;
            m_inventory.Items.Removed += OnItemsRemoved;

            Manager.Get<StoryManager>().Changed += OnStoryChanged;
            Manager.Get<UpdateManager>().Update.Add(Update);

            UpdateSlots();
        }

        protected override void OnUninitialize() {
            base.OnUninitialize();

            Description.Button.onClick.RemoveListener(OnButtonClick);

            m_inventory.Items.Added -= OnItemsAdded;
            m_inventory.Items.Removed -= OnItemsRemoved;

            // Slot objects are destroyed and the list is cleared, so a later initialize builds a
            // fresh set instead of adding more slots.
            for (int i = 0; i < Slots.Count; i++) {
                Object.Destroy(Slots[i].gameObject);
            }

            Slots.Clear();

            Manager.Get<StoryManager>().Changed -= OnStoryChanged;
            Manager.Get<UpdateManager>().Update.Remove(Update);

            if (m_story != null)
                m_story.Changed -= OnStoryQuestChanged;

            m_inventory = null;
            m_story = null;
        }
        
        private void Update() {
            // Escape closes the panel only when its state name equals StateOpened, and only this
            // path plays the inventory sound.
            if (Description.StateRectTransform.StateName == Description.StateOpened && Input.GetKeyDown(KeyCode.Escape)) {
                Description.StateRectTransform.SetState(Description.StateClosed);

                SoundManager.PlaySound("inventory");
            }
        }

        /// <summary>
        /// Any state other than StateClosed counts as open, so a toggle from such a state closes
        /// the panel.
        /// </summary>
        public void Toggle() {
            if (Description.StateRectTransform.StateName == Description.StateClosed) {
                Description.StateRectTransform.SetState(Description.StateOpened);
            } else {
                Description.StateRectTransform.SetState(Description.StateClosed);
            }
        }

        private void OnButtonClick() {
            Toggle();
        }

        private void OnItemsAdded(string value) {
            UpdateSlots();
        }

        private void OnItemsRemoved(string value) {
            UpdateSlots();
        }

        private void OnStoryChanged(Story story) {
            UpdateSlots();

            if (m_story != null)
                m_story.Changed -= OnStoryQuestChanged;

            m_story = story;

            if (m_story != null)
                m_story.Changed += OnStoryQuestChanged;
        }

        private void OnStoryQuestChanged(Quest quest) {
            UpdateSlots();
        }

        /// <summary>
        /// Hides every slot first, so slots left over from a longer earlier list go blank.
        /// </summary>
        private void UpdateSlots() {
            for (int i = 0; i < Slots.Count; i++) {
                Slots[i].Image.enabled = false;
            }
            
            List<ItemDescription> items = new List<ItemDescription>();

            // Items without a sprite are skipped and take no slot. For example, an inventory of a
            // (no sprite), b, c fills slot 0 with b and slot 1 with c.
            for (int i = 0; i < m_inventory.Items.Count; i++) {
                var item = Manager.Get<ItemManager>().Items[m_inventory.Items[i]];

                if (item.Sprite != null) {
                    items.Add(item);
                }
            }

            for (int i = 0; i < items.Count; i++) {
                // Items beyond the slot count are not shown. For example, nine items with sprites
                // and seven slots show only the first seven, in inventory order.
                if (i >= Slots.Count) {
                    break;
                }

                var item = items[i];
                var slot = Slots[i];

                slot.Image.sprite = item.Sprite;
                slot.Image.enabled = true;
            }
        }
    }
}
