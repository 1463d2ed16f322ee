/*
 * Inspector settings for MenuEpisodeEnd: the panel root it shows and hides, the label that gets
 * the episode message, and the button that closes the panel. Build creates a MenuEpisodeEnd for
 * the entity.
 */
using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Menu
{
    [Serializable]
    public sealed class MenuEpisodeEndDescription : ComponentDescription
    {
        [SerializeField] private GameObject m_root;

        [SerializeField]
        private Text m_text;

        [SerializeField]
        private Button m_button;

        public MenuEpisodeEndDescription()
        {
        }

        public GameObject Root
        {
            get { return m_root; }
            set { m_root = value; }
        }

        public Text Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public Button Button
        {
            get { return m_button; }
            set { m_button = value; }
        }

        /// <summary>
        /// Each call creates a new component sharing this description.
        /// </summary>
        public override IComponent Build(IEntity entity)
        {
            return new MenuEpisodeEnd(entity, this);
        }
    }
}
