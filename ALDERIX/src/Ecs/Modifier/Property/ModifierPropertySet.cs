using System;
using ALDERIX.Ecs.Entity;
using ALDERIX.Ecs.Entity.Property;

namespace ALDERIX.Ecs.Modifier.Property
{
    /// <summary>
    /// Sets the found property to the given value (through its ValueSet handlers). A missing property throws.
    /// </summary>
    public sealed class ModifierPropertySet<T> : IModifier
    {
        private readonly IEntityPropertyFinder m_finder;
        private readonly T m_value;

        public ModifierPropertySet(IEntityPropertyFinder finder, T value)
        {
            m_finder = finder ?? throw new ArgumentNullException(nameof(finder));
            m_value = value;
        }

        public void Apply(IEntity entity)
        {
            EntityPropertyFinderByType.Get<T>(m_finder, entity).Value = m_value;
        }
    }
}
