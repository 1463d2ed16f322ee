/*
 * Unity view for a plain text line. Its serialized fields hold four part descriptions, for the
 * text, the next step, the points badge and the item icon, and OnCreateDescription registers all
 * four with a new entity description. LineItemView and LinePointView cast the entity's
 * MonoBehaviour back to this type to reach Line.
 */
using Fog.View.Lines.Component;
using ALDERIX.Unity.View;
using UnityEngine;

namespace Fog.View.Lines
{
    public sealed class LineTextComponent : LineViewComponent
    {
        [SerializeField] private LineTextViewDescription m_text;
        [SerializeField] private LineNextViewDescription m_next;
        [SerializeField] private LinePointViewDescription m_point;
        [SerializeField] private LineItemViewDescription m_item;

        public LineTextComponent()
        {
        }

        public LineTextViewDescription Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public LineNextViewDescription Next
        {
            get { return m_next; }
            set { m_next = value; }
        }

        public LinePointViewDescription Point
        {
            get { return m_point; }
            set { m_point = value; }
        }

        public LineItemViewDescription Item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        protected override ViewEntityDescription OnCreateDescription()
        {
            var description = new ViewEntityDescription();

            description.AddComponent(m_text);
            description.AddComponent(m_next);
            description.AddComponent(m_point);
            description.AddComponent(m_item);

            return description;
        }
    }
}
