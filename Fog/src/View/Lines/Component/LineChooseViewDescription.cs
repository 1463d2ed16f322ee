/*
 * Inspector settings for LineChooseView: the LineChooseComponent holding the line, the layout that
 * receives answer copies, the answer prefab, and the text colors for unchosen and chosen answers.
 * Build creates a LineChooseView for the entity.
 */
using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Unity.View;
using UnityEngine;

namespace Fog.View.Lines.Component
{
    [Serializable]
    public sealed class LineChooseViewDescription : ComponentDescription
    {
        [SerializeField] private LineChooseComponent m_view;
        [SerializeField] private RectTransform m_layout;
        [SerializeField] private LineChooseItemViewComponent m_prefab;

        /// <summary>
        /// Color of every answer that is not the chosen one, including all answers before a choice
        /// is made.
        /// </summary>
        [SerializeField]
        private Color m_normalColor = Color.yellow;

        /// <summary>
        /// Color of the chosen answer once a selection exists.
        /// </summary>
        [SerializeField]
        private Color m_chosenColor = Color.white;

        public LineChooseViewDescription()
        {
        }

        public LineChooseComponent View
        {
            get { return m_view; }
            set { m_view = value; }
        }

        public RectTransform Layout
        {
            get { return m_layout; }
            set { m_layout = value; }
        }

        public LineChooseItemViewComponent Prefab
        {
            get { return m_prefab; }
            set { m_prefab = value; }
        }

        public Color NormalColor
        {
            get { return m_normalColor; }
            set { m_normalColor = value; }
        }

        public Color ChosenColor
        {
            get { return m_chosenColor; }
            set { m_chosenColor = value; }
        }

        public override IComponent Build(IEntity entity)
        {
            return new LineChooseView(entity, this);
        }
    }
}
