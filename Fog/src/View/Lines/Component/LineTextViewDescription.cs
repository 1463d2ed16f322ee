/*
 * Inspector settings for LineTextView: the LineTextComponent that carries the line, and the label
 * that receives its text. Build creates a LineTextView for the entity.
 */
using System;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Lines.Component
{
    [Serializable]
    public sealed class LineTextViewDescription : ComponentDescription
    {
        [SerializeField] private LineTextComponent m_view;
        [SerializeField] private Text m_text;

        public LineTextViewDescription()
        {
        }

        public LineTextComponent View
        {
            get { return m_view; }
            set { m_view = value; }
        }

        public Text Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public override IComponent Build(IEntity entity)
        {
            return new LineTextView(entity, this);
        }
    }
}
