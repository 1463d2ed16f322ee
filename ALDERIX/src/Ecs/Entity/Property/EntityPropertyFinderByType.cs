using System;
using System.Collections.Generic;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Property;

namespace ALDERIX.Ecs.Entity.Property
{
    /// <summary>
    /// Finds the named property of the entity's first component of the given type.
    /// </summary>
    public sealed class EntityPropertyFinderByType : IEntityPropertyFinder
    {
        private readonly Type m_componentType;
        private readonly string m_name;

        public EntityPropertyFinderByType(Type componentType, string name)
        {
            m_componentType = componentType ?? throw new ArgumentNullException(nameof(componentType));
            m_name = name;
        }

        public IProperty Find(IEntity entity)
        {
            foreach (KeyValuePair<string, IComponent> pair in entity.Components)
            {
                if (m_componentType.IsInstanceOfType(pair.Value))
                {
                    return m_name != null ? pair.Value.Properties.TryGet(m_name) : null;
                }
            }

            return null;
        }

        /// <summary>
        /// The property as a Property&lt;T&gt;; throws InvalidOperationException when missing or
        /// of another type.
        /// </summary>
        internal static Property<T> Get<T>(IEntityPropertyFinder finder, IEntity entity)
        {
            return finder.Find(entity) as Property<T>
                ?? throw new InvalidOperationException($"Entity has no Property<{typeof(T).Name}> for {finder}.");
        }

        public override string ToString()
        {
            return $"'{m_name}' of {m_componentType.Name}";
        }
    }
}
