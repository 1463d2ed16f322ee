using System;
using System.Collections.Generic;

namespace ALDERIX.Ecs.Property
{
    /// <summary>
    /// A value with hooks. Reading passes the stored value through every ValueGet handler in turn;
    /// writing passes (current, value) through every ValueSet handler in turn and stores the
    /// result. A stored value that differs (Equals) raises ValueChanged(previous, current), then
    /// Changed.
    /// </summary>
    public sealed class Property<T> : IProperty
    {
        private T m_value;

        public Property(T value)
        {
            m_value = value;
        }

        public event Func<T, T> ValueGet;
        public event Func<T, T, T> ValueSet;
        public event Action<T, T> ValueChanged;
        public event Action<IProperty> Changed;

        public T Value
        {
            get
            {
                T value = m_value;

                if (ValueGet != null)
                {
                    foreach (Func<T, T> handler in ValueGet.GetInvocationList())
                    {
                        value = handler(value);
                    }
                }

                return value;
            }
            set
            {
                if (ValueSet != null)
                {
                    foreach (Func<T, T, T> handler in ValueSet.GetInvocationList())
                    {
                        value = handler(m_value, value);
                    }
                }

                if (EqualityComparer<T>.Default.Equals(m_value, value))
                {
                    return;
                }

                T previous = m_value;

                m_value = value;

                ValueChanged?.Invoke(previous, value);
                Changed?.Invoke(this);
            }
        }

        public static implicit operator T(Property<T> property)
        {
            return property == null ? default : property.Value;
        }
    }
}
