/*
 * Holds the inventory panel's scene references and settings from the inspector, and builds the
 * DialogInventory component that reads them.
 */
using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.State.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Dialog {
    [Serializable]
    public sealed class DialogInventoryDescription : ComponentDescription {
        [SerializeField] private RectTransform m_root;
        [SerializeField] private DialogInventorySlotComponent m_slotPrefab;
        [SerializeField] private Button m_button;
        [SerializeField] private StateRectTransform m_stateRectTransform;
        /// <summary>
        /// Seven slots are created by default. The two state names are passed to SetState and
        /// compared with the StateRectTransform's StateName, so they must match the states it
        /// knows.
        /// </summary>
        [SerializeField] private int m_slotsCount = 7;
        [SerializeField] private string m_stateOpened = "opened";
        [SerializeField] private string m_stateClosed = "closed";

        public RectTransform Root {
            get => m_root;
            set => m_root = value;
        }

        public int SlotsCount {
            get => m_slotsCount;
            set => m_slotsCount = value;
        }

        public DialogInventorySlotComponent SlotPrefab {
            get => m_slotPrefab;
            set => m_slotPrefab = value;
        }

        public Button Button {
            get => m_button;
            set => m_button = value;
        }

        public StateRectTransform StateRectTransform {
            get => m_stateRectTransform;
            set => m_stateRectTransform = value;
        }

        public string StateOpened {
            get => m_stateOpened;
            set => m_stateOpened = value;
        }

        public string StateClosed {
            get => m_stateClosed;
            set => m_stateClosed = value;
        }

        /// <summary>
        /// Each call creates a new DialogInventory bound to this same description.
        /// </summary>
        public override IComponent Build(IEntity entity) {
            return new DialogInventory(entity, this);
        }
    }
}
