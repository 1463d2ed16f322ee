/*
 * Tests an entity by comparing one of its properties with a fixed value. The finder locates the
 * property, and Get casts it to Property<T> or throws. Its Value is compared with CompareTo, and
 * the sign of that result is mapped through the chosen ValueComparerType.
 */
using System;
using ALDERIX.Ecs.Entity;
using ALDERIX.Ecs.Entity.Property;
using ALDERIX.Ecs.Value.Comparer;

namespace ALDERIX.Ecs.Comparer.Property
{
    /// <summary>
    /// True when (the found property's value COMPARER the given value) holds. A missing property throws.
    /// </summary>
    public sealed class ComparerProperty<T> : IComparer where T : IComparable<T>
    {
        private readonly IEntityPropertyFinder m_finder;
        private readonly ValueComparerType m_comparer;
        private readonly T m_value;

        public ComparerProperty(IEntityPropertyFinder finder, ValueComparerType comparer, T value)
        {
            m_finder = finder ?? throw new ArgumentNullException(nameof(finder));
            m_comparer = comparer;
            m_value = value;
        }

        public bool Compare(IEntity entity)
        {
            // Value runs the property's ValueGet handlers first, so the comparison sees the
            // adjusted value. Only the sign of order matters: for a stored 3 and a fixed 5,
            // CompareTo is negative, so Less and LessOrEqual give true.
            int order = EntityPropertyFinderByType.Get<T>(m_finder, entity).Value.CompareTo(m_value);

            switch (m_comparer)
            {
                case ValueComparerType.Equal:
                    return order == 0;
                case ValueComparerType.NotEqual:
                    return order != 0;
                case ValueComparerType.Less:
                    return order < 0;
                case ValueComparerType.LessOrEqual:
                    return order <= 0;
                case ValueComparerType.Greater:
                    return order > 0;
                case ValueComparerType.GreaterOrEqual:
                    return order >= 0;
                default:
                    throw new InvalidOperationException($"Unknown comparer {(int)m_comparer}.");
            }
        }
    }
}
