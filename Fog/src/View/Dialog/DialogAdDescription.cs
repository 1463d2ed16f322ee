/*
 * Holds the scene references and options for the ad waiting dialog, set in the inspector, and
 * builds the DialogAd component that reads them.
 */
using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Dialog {
    [Serializable]
    public sealed class DialogAdDescription : ComponentDescription {
        /// <summary>
        /// Root turns the whole dialog on and off. Text shows the wait message. Watch starts an ad.
        /// Layout is shown only when an ad is ready.
        /// </summary>
        [SerializeField] private GameObject m_root;
        [SerializeField] private Text m_text;
        [SerializeField] private Button m_watch;
        [SerializeField] private GameObject m_layout;
        [SerializeField] private bool m_showTimer;

        public GameObject Root {
            get => m_root;
            set => m_root = value;
        }

        public Text Text {
            get => m_text;
            set => m_text = value;
        }

        public Button Watch {
            get => m_watch;
            set => m_watch = value;
        }

        public GameObject Layout {
            get => m_layout;
            set => m_layout = value;
        }

        public bool ShowTimer {
            get => m_showTimer;
            set => m_showTimer = value;
        }

        /// <summary>
        /// Each call creates a new DialogAd bound to this same description.
        /// </summary>
        public override IComponent Build(IEntity entity) {
            return new DialogAd(entity, this);
        }
    }
}
