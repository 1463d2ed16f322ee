using System.Collections;
using System.Collections.Generic;

namespace ALDERIX.Core.Collections
{
    /// <summary>
    /// A dictionary that enumerates its pairs in insertion order (a replaced value keeps its place).
    /// </summary>
    public sealed class CollectionDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        private readonly OrderedDictionary<TKey, TValue> m_items = new OrderedDictionary<TKey, TValue>();

        public int Count
        {
            get { return m_items.Count; }
        }

        /// <summary>
        /// Getting a missing key throws KeyNotFoundException; setting adds or replaces.
        /// </summary>
        public TValue this[TKey key]
        {
            get { return m_items[key]; }
            set { m_items[key] = value; }
        }

        /// <summary>
        /// Throws ArgumentException when the key is already present.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            m_items.Add(key, value);
        }

        public void Clear()
        {
            m_items.Clear();
        }

        /// <summary>
        /// The value under key, or default when missing.
        /// </summary>
        public TValue TryGet(TKey key)
        {
            return m_items.TryGetValue(key, out TValue value) ? value : default;
        }

        /// <summary>
        /// The value under key; throws KeyNotFoundException when missing.
        /// </summary>
        public TValue Get(TKey key)
        {
            return m_items[key];
        }

        /// <summary>
        /// The value under key cast to T; throws when missing.
        /// </summary>
        public T Get<T>(TKey key) where T : TValue
        {
            return (T)m_items[key];
        }

        /// <summary>
        /// The first value that is a T; throws KeyNotFoundException when there is none.
        /// </summary>
        public T Get<T>() where T : TValue
        {
            foreach (KeyValuePair<TKey, TValue> pair in m_items)
            {
                if (pair.Value is T value)
                {
                    return value;
                }
            }

            throw new KeyNotFoundException($"No {typeof(T).Name} in the collection.");
        }

        /// <summary>
        /// The first value that is a T, or default when there is none.
        /// </summary>
        public T TryGet<T>() where T : TValue
        {
            foreach (KeyValuePair<TKey, TValue> pair in m_items)
            {
                if (pair.Value is T value)
                {
                    return value;
                }
            }

            return default;
        }

        public IReadOnlyDictionary<TKey, TValue> AsDictionary()
        {
            return m_items;
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
