/*
 * Changes one numeric property of an entity. The finder locates it, and Get casts it to
 * Property<T> or throws. Calculate then combines the current Value with the fixed operand
 * according to the ValueOperatorType, and the result is written back through the property's
 * setter.
 */
using System;
using System.Numerics;
using ALDERIX.Ecs.Entity;
using ALDERIX.Ecs.Entity.Property;
using ALDERIX.Ecs.Value.Operator;

namespace ALDERIX.Ecs.Modifier.Property
{
    /// <summary>
    /// Sets the found property to (its value OPERATOR the operand). A missing property throws.
    /// </summary>
    public sealed class ModifierProperty<T> : IModifier where T : INumber<T>
    {
        private readonly IEntityPropertyFinder m_finder;
        private readonly ValueOperatorType m_operator;
        private readonly T m_value;

        public ModifierProperty(IEntityPropertyFinder finder, ValueOperatorType @operator, T value)
        {
            m_finder = finder ?? throw new ArgumentNullException(nameof(finder));
            m_operator = @operator;
            m_value = value;
        }

        public void Apply(IEntity entity)
        {
            var property = EntityPropertyFinderByType.Get<T>(m_finder, entity);

            // The read passes through ValueGet handlers and the write through ValueSet handlers.
            // With Subtract and an operand of 2, a read value of 10 gives 8, which the ValueSet
            // handlers may still change before it is stored.
            property.Value = Calculate(property.Value);
        }

        private T Calculate(T current)
        {
            switch (m_operator)
            {
                case ValueOperatorType.Add:
                    return current + m_value;
                case ValueOperatorType.Subtract:
                    return current - m_value;
                case ValueOperatorType.Multiply:
                    return current * m_value;
                case ValueOperatorType.Divide:
                    // For integer T an operand of zero throws DivideByZeroException; for
                    // floating-point T it gives infinity or NaN.
                    return current / m_value;
                case ValueOperatorType.Set:
                    return m_value;
                default:
                    throw new InvalidOperationException($"Unknown operator {(int)m_operator}.");
            }
        }
    }
}
