/*
 * Holds the background overlay's scene references and its wait time from the inspector, and builds
 * the DialogOverlay component that reads them.
 */
using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.UI.Component;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Dialog {
    [Serializable]
    public sealed class DialogOverlayDescription : ComponentDescription {
        [SerializeField] private GameObject m_root;
        [SerializeField] private UIFadeGroup m_fadeGroup;
        [SerializeField] private RawImage m_image;
        [SerializeField] private Button m_button;
        /// <summary>
        /// Seconds the shown picture stays before the button becomes clickable, 1 by default.
        /// </summary>
        [SerializeField] private float m_wait = 1f;

        public GameObject Root {
            get => m_root;
            set => m_root = value;
        }

        public UIFadeGroup FadeGroup {
            get => m_fadeGroup;
            set => m_fadeGroup = value;
        }

        public RawImage Image {
            get => m_image;
            set => m_image = value;
        }

        public Button Button {
            get => m_button;
            set => m_button = value;
        }

        public float Wait {
            get => m_wait;
            set => m_wait = value;
        }

        /// <summary>
        /// Each call creates a new DialogOverlay bound to this same description.
        /// </summary>
        public override IComponent Build(IEntity entity) {
            return new DialogOverlay(entity, this);
        }
    }
}
