/*
 * Inspector settings for LinePointView: the root to reveal, the layout whose right padding
 * changes, the state group with its state name, and the text that shows the change amount. Build
 * creates a LinePointView for the entity.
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
    public sealed class LinePointViewDescription : ComponentDescription
    {
        [SerializeField] private GameObject m_root;
        [SerializeField] private HorizontalOrVerticalLayoutGroup m_layout;
        [SerializeField] private StateGameObjectGroup m_group;
        [SerializeField] private Text m_text;

        /// <summary>
        /// State name passed to Group.SetState when the badge is shown.
        /// </summary>
        [SerializeField]
        private string m_groupName = "point";

        public LinePointViewDescription()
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

        public Text Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Each call builds a new LinePointView that shares this description.
        /// </summary>
        public override IComponent Build(IEntity entity)
        {
            return new LinePointView(entity, this);
        }
    }
}
