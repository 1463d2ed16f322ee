/*
 * Keeps the game's manager elements in a list, finds them by type and runs their lifecycle.
 * Elements are appended with Add. Initialize walks them front to back, and Uninitialize walks them
 * back to front, so the last element to start is the first to stop. Get<T> scans in the same order
 * and returns the first match.
 */
using System;
using System.Collections.Generic;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Initialize;

namespace ALDERIX.Core.Manager
{
    /// <summary>
    /// Holds the elements; initializes them in order and uninitializes them in reverse.
    /// </summary>
    public sealed class ManagerDefault : InitializeBase, IManager
    {
        private readonly List<IManagerElement> m_elements = new List<IManagerElement>();

        public ManagerDefault(IFactoryManager factoryManager)
        {
            FactoryManager = factoryManager ?? throw new ArgumentNullException(nameof(factoryManager));
        }

        public IFactoryManager FactoryManager { get; }

        public IReadOnlyList<IManagerElement> Elements
        {
            get { return m_elements; }
        }

        /// <summary>
        /// Add does not initialize the element, so an element added after Initialize only starts on
        /// the next Initialize cycle.
        /// </summary>
        public void Add(IManagerElement element)
        {
            m_elements.Add(element ?? throw new ArgumentNullException(nameof(element)));
        }

        /// <summary>
        /// With two elements both matching T (for example through a shared base type), the one
        /// added earlier is returned.
        /// </summary>
        public T Get<T>()
        {
            foreach (IManagerElement element in m_elements)
            {
                if (element is T result)
                {
                    return result;
                }
            }

            throw new InvalidOperationException($"Manager has no {typeof(T).Name}.");
        }

        protected override void OnInitialize()
        {
            for (int i = 0; i < m_elements.Count; i++)
            {
                m_elements[i].Initialize();
            }
        }

        protected override void OnUninitialize()
        {
            // Reverse order: with A, B and C added, C is uninitialized first and A last, mirroring
            // initialization.
            for (int i = m_elements.Count - 1; i >= 0; i--)
            {
                m_elements[i].Uninitialize();
            }
        }
    }
}
