/*
 * Inspector settings for LineItemView: the root object to reveal, the layout whose right padding
 * is changed, the state group and its state name, and the image that receives the item sprite.
 * Build creates a LineItemView for the entity.
 */
using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.State.GameObjects;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Lines.Component
{
    [Serializable]
    public sealed class LineItemViewDescription : ComponentDescription
    {
        [SerializeField] private GameObject m_root;
        [SerializeField] private HorizontalOrVerticalLayoutGroup m_layout;
        [SerializeField] private StateGameObjectGroup m_group;
        [SerializeField] private Image m_image;

        /// <summary>
        /// State name passed to Group.SetState when the line shows an item icon.
        /// </summary>
        [SerializeField]
        private string m_groupName = "item";

        public LineItemViewDescription()
        {
        }

        public GameObject Root
        {
            get { return m_root; }
            set { m_root = value; }
        }

        public HorizontalOrVerticalLayoutGroup Layout
        {
            get { return m_layout; }
            set { m_layout = value; }
        }

        public StateGameObjectGroup Group
        {
            get { return m_group; }
            set { m_group = value; }
        }

        public string GroupName
        {
            get { return m_groupName; }
            set { m_groupName = value; }
        }

        public Image Image
        {
            get { return m_image; }
            set { m_image = value; }
        }

        /// <summary>
        /// Each call makes a new LineItemView that shares this description.
        /// </summary>
        public override IComponent Build(IEntity entity)
        {
            return new LineItemView(entity, this);
        }
    }
}
