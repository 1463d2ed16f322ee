/*
 * Holds the main dialog's scene references and settings from the inspector. It maps line types to
 * view prefabs and builds the DialogMain component that reads them.
 */
using System;
using System.Collections.Generic;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.State.UI;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Dialog {
    [Serializable]
    public sealed class DialogMainDescription : ComponentDescription {
        /// <summary>
        /// Layout is the parent for line views. Quests is shown while no quest is active. MainRoot,
        /// OverlayRoot and InventoryState are checked before Escape opens the menu.
        /// </summary>
        [SerializeField] private RectTransform m_layout;
        [SerializeField] private GameObject m_quests;
        [SerializeField] private Button m_screenButton;
        /// <summary>
        /// Only the newest line of this type, "text" by default, shows the screen button and is
        /// executed by it.
        /// </summary>
        [SerializeField] private string m_screenButtonLineType = "text";
        [SerializeField] private GameObject m_mainRoot;
        [SerializeField] private GameObject m_overlayRoot;
        [SerializeField] private StateRectTransform m_inventoryState;
        /// <summary>
        /// A line type with no entry in this list is never shown.
        /// </summary>
        [SerializeField] private List<DialogLinePrefab> m_prefabs = new List<DialogLinePrefab>();

        public RectTransform Layout {
            get => m_layout;
            set => m_layout = value;
        }

        public GameObject Quests {
            get => m_quests;
            set => m_quests = value;
        }

        public Button ScreenButton {
            get => m_screenButton;
            set => m_screenButton = value;
        }

        public string ScreenButtonLineType {
            get => m_screenButtonLineType;
            set => m_screenButtonLineType = value;
        }

        public GameObject MainRoot {
            get => m_mainRoot;
            set => m_mainRoot = value;
        }

        public GameObject OverlayRoot {
            get => m_overlayRoot;
            set => m_overlayRoot = value;
        }

        public StateRectTransform InventoryState {
            get => m_inventoryState;
            set => m_inventoryState = value;
        }

        public List<DialogLinePrefab> Prefabs => m_prefabs;

        public override IComponent Build(IEntity entity) {
            return new DialogMain(entity, this);
        }

        /// <summary>
        /// Searches the list in order and returns the first entry whose Type equals the given
        /// string exactly, so with duplicate types the earlier one wins. Returns null when none
        /// match.
        /// </summary>
        [CanBeNull]
        public DialogLinePrefab GetPrefab(string type) {
            for (int i = 0; i < m_prefabs.Count; i++) {
                var prefab = m_prefabs[i];

                if (prefab.Type == type) {
                    return prefab;
                }
            }

            return null;
        }
    }
}
