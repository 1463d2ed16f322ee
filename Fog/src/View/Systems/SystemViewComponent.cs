/*
 * Inspector-facing view component that builds an entity description containing its
 * SystemViewDescription, registered under that description's Id.
 */
using ALDERIX.Ecs.Entity;
using ALDERIX.Unity.View;
using UnityEngine;

namespace Fog.View.Systems
{
    public sealed class SystemViewComponent : ViewComponent
    {
        [SerializeField] private SystemViewDescription m_system = new SystemViewDescription();

        public SystemViewDescription System { get { return m_system; } set { m_system = value; } }

        protected override ViewEntityDescription OnCreateDescription()
        {
            var description = new ViewEntityDescription();

            // The description's Id is the key, so each component id maps to this one description.
            description.Components.Add(m_system.Id, m_system);

            return description;
        }
    }
}
