/*
 * Collects the five menu descriptions edited in the Inspector. OnCreateDescription places all of
 * them on one view entity description, which lets MenuMain find MenuRestart through its own
 * entity's components. Each field starts with a new description, so the Inspector has an object to
 * edit.
 */
using ALDERIX.Ecs.Entity;
using ALDERIX.Unity.View;
using UnityEngine;

namespace Fog.View.Menu
{
    public sealed class MenuViewComponent : ViewComponent
    {
        [SerializeField]
        private MenuMainDescription m_main = new MenuMainDescription();

        [SerializeField]
        private MenuInfoDescription m_info = new MenuInfoDescription();
        
        /// <summary>
        /// The field is named m_buttom and backs the Bottom property.
        /// </summary>
        [SerializeField]
        private MenuBottomDescription m_buttom = new MenuBottomDescription();

        [SerializeField]
        private MenuRestartDescription m_restart = new MenuRestartDescription();

        [SerializeField]
        private MenuEpisodeEndDescription m_episodeEnd = new MenuEpisodeEndDescription();

        public MenuMainDescription Main
        {
            get { return m_main; }
            set { m_main = value; }
        }

        public MenuInfoDescription Info
        {
            get { return m_info; }
            set { m_info = value; }
        }

        public MenuBottomDescription Bottom
        {
            get { return m_buttom; }
            set { m_buttom = value; }
        }

        public MenuRestartDescription Restart
        {
            get { return m_restart; }
            set { m_restart = value; }
        }

        public MenuEpisodeEndDescription EpisodeEnd
        {
            get { return m_episodeEnd; }
            set { m_episodeEnd = value; }
        }
        
        protected override ViewEntityDescription OnCreateDescription()
        {
            var result = new ViewEntityDescription();
            
            // Main, Info and Bottom are added under their own Id; Restart and EpisodeEnd are added
            // through AddComponent.
            result.Components.Add(m_main.Id, m_main);
            result.Components.Add(m_info.Id, m_info);
            result.Components.Add(m_buttom.Id, m_buttom);
            
            result.AddComponent(m_restart);
            result.AddComponent(m_episodeEnd);

            return result;
        }
    }
}
