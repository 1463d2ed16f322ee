/*
 * Settings for the ad component of a line, stored as line_ad, with a Wait value; Build creates the
 * LineAd component for an entity.
 */
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Core.Serialize;
using UnityEngine;

namespace Fog.Model.Lines.Component
{
    [SerializeType("line_ad")]
    public sealed class LineAdDescription : ComponentDescription
    {
        [SerializeField]
        private float m_wait;
        
        public LineAdDescription()
        {
        }

        /// <summary>
        /// Defaults to 5 when deserialized from JSON without a wait key.
        /// </summary>
        public float Wait
        {
            get { return m_wait; }
            set { m_wait = value; }
        }

        public override IComponent Build(IEntity entity)
        {
            return new LineAd(entity, this);
        }
    }
}
