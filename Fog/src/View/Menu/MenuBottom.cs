/*
 * Holds a menu's bottom bar: a state group and three buttons, exposed through the description.
 * MenuBottom itself adds no behaviour and attaches no listeners to the buttons.
 */
using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.State.GameObjects;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Menu
{
    public sealed class MenuBottom : ALDERIX.Ecs.Component.Component<MenuBottomDescription>
    {
        public MenuBottom(IEntity entity, MenuBottomDescription description) : base(entity, description)
        {
        }
    }

    /// <summary>
    /// Inspector settings for the bottom bar; Build wraps them in a MenuBottom component.
    /// </summary>
    [Serializable]
    public sealed class MenuBottomDescription : ComponentDescription
    {
        [SerializeField] private StateGameObjectGroup m_group;
        [SerializeField] private Button m_vk;
        [SerializeField] private Button m_fb;
        [SerializeField] private Button m_info;

        public MenuBottomDescription()
        {
        }

        public StateGameObjectGroup Group
        {
            get { return m_group; }
            set { m_group = value; }
        }

        public Button Vk
        {
            get { return m_vk; }
            set { m_vk = value; }
        }

        public Button Fb
        {
            get { return m_fb; }
            set { m_fb = value; }
        }

        public Button Info
        {
            get { return m_info; }
            set { m_info = value; }
        }

        /// <summary>
        /// Each call makes a new MenuBottom that shares this description.
        /// </summary>
        public override IComponent Build(IEntity entity)
        {
            return new MenuBottom(entity, this);
        }
    }
}
