using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ALDERIX.Core.Collections
{
    /// <summary>
    /// A list that raises Added and Removed for each item and Cleared when emptied.
    /// </summary>
    public sealed class CollectionList<T> : IEnumerable<T>
    {
        private readonly List<T> m_items = new List<T>();

        public event Action<T> Added;
        public event Action<T> Removed;
        public event Action Cleared;

        public int Count
        {
            get { return m_items.Count; }
        }

        public T this[int index]
        {
            get { return m_items[index]; }
        }

        public void Add(T item)
        {
            m_items.Add(item);

            Added?.Invoke(item);
        }

        public void RemoveAt(int index)
        {
            T item = m_items[index];

            m_items.RemoveAt(index);

            Removed?.Invoke(item);
        }

        /// <summary>
        /// Removes the first equal item; false when there is none.
        /// </summary>
        public bool Remove(T item)
        {
            int index = m_items.IndexOf(item);

            if (index < 0)
            {
                return false;
            }

            RemoveAt(index);

            return true;
        }

        public void Clear()
        {
            m_items.Clear();

            Cleared?.Invoke();
        }

        /// <summary>
        /// A read-only view of the items.
        /// </summary>
        public ReadOnlyCollection<T> AsList()
        {
            return m_items.AsReadOnly();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
