// A plain stand-in for the Unity engine: a GameObject with its components, active state and place.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private readonly List<Component> m_components = new List<Component>();
        private string m_tag = "Untagged";

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Add(typeof(Transform));
            EngineLoop.Objects.Add(this);
        }

        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public int layer { get; set; }
        public Transform transform { get; private set; }
        internal bool destroyed;
        internal IReadOnlyList<Component> Components { get { return m_components; } }

        // The engine throws for a tag missing from the project's tag list; any non-empty tag is taken here.
        public string tag
        {
            get { return m_tag; }
            set { m_tag = string.IsNullOrEmpty(value) ? throw new ArgumentException("Tag is not defined.") : value; }
        }

        /// <summary>Activating wakes the behaviours not yet awake; deactivating stops their coroutines.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            EngineLoop.Refresh(this);
        }

        /// <summary>Awake runs at once when the object is active in the hierarchy.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = (T)Add(typeof(T));
            EngineLoop.Refresh(this);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in m_components)
            {
                if (component is T found) return found;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
        {
            var result = new List<T>();
            Collect(result, includeInactive);
            return result.ToArray();
        }

        private void Collect<T>(List<T> result, bool includeInactive) where T : class
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component component in m_components)
                if (component is T found) result.Add(found);
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Collect(result, includeInactive);
        }

        internal Component Add(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            // A RectTransform replaces the plain Transform, as in the engine, keeping its place.
            if (component is Transform added)
            {
                if (transform != null)
                {
                    m_components.Remove(transform);
                    added.Take(transform);
                }
                transform = added;
            }
            m_components.Add(component);
            if (component is MonoBehaviour behaviour) EngineLoop.Behaviours.Add(behaviour);
            return component;
        }

        internal void Remove(Component component)
        {
            m_components.Remove(component);
        }
    }
}
