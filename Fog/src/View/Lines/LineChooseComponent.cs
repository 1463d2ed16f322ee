/*
 * Unity view for a choice line; its entity description registers only the choice list settings, so
 * this method gives the entity a LineChooseView and nothing else.
 */
using Fog.Model.Lines;
using Fog.View.Lines.Component;
using ALDERIX.Unity.View;
using UnityEngine;

namespace Fog.View.Lines
{
    public sealed class LineChooseComponent : LineViewComponent
    {
        [SerializeField] private LineChooseViewDescription m_choose;

        public LineChooseComponent()
        {
        }

        public LineChooseViewDescription Choose
        {
            get { return m_choose; }
            set { m_choose = value; }
        }

        protected override ViewEntityDescription OnCreateDescription()
        {
            var description = new ViewEntityDescription();

            description.AddComponent(m_choose);

            return description;
        }
    }
}
