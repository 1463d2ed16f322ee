/*
 * Serializable Inspector references for the main menu: the state group, the root, the Start,
 * Continue and Restart buttons, and the episode-complete root and text. MenuMain reads them
 * through these properties to toggle visibility and to write the banner text. Build creates that
 * MenuMain for an entity.
 */
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;
using ALDERIX.State.GameObjects;

namespace Fog.View.Menu
{
    [System.Serializable]
    public sealed class MenuMainDescription : ComponentDescription
    {
        [SerializeField]
        private StateGameObjectGroup m_group;
        
        [SerializeField]
        private GameObject m_root;

        [SerializeField]
        private Button m_start;
        
        [SerializeField]
        private Button m_continue;
        
        [SerializeField]
        private Button m_restart;

        /// <summary>
        /// MenuMain shows this root only when every episode is finished; m_completeEpisode receives
        /// the formatted episode-end line.
        /// </summary>
        [SerializeField]
        private GameObject m_completeEpisodeRoot;

        [SerializeField]
        private Text m_completeEpisode;

        public StateGameObjectGroup Group
        {
            get { return m_group; }
            set { m_group = value; }
        }
        
        public GameObject Root
        {
            get { return m_root; }
            set { m_root = value; }
        }

        public Button Start
        {
            get { return m_start; }
            set { m_start = value; }
        }

        public Button Continue
        {
            get { return m_continue; }
            set { m_continue = value; }
        }

        public Button Restart
        {
            get { return m_restart; }
            set { m_restart = value; }
        }

        public GameObject CompleteEpisodeRoot
        {
            get { return m_completeEpisodeRoot; }
            set { m_completeEpisodeRoot = value; }
        }

        public Text CompleteEpisode
        {
            get { return m_completeEpisode; }
            set { m_completeEpisode = value; }
        }

        /// <summary>
        /// Creates a MenuMain that reads these references through its Description.
        /// </summary>
        public override IComponent Build(IEntity entity)
        {
            return new MenuMain(entity, this);
        }
    }
}
