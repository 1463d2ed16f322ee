// A plain stand-in for the Unity engine: holds values as the engine does, nothing more.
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
            AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; } = true;
        public int layer { get; set; }
        public Transform transform { get; private set; }

        // The engine throws for a tag missing from the project's tag list; any non-empty tag is taken here.
        public string tag
        {
            get { return m_tag; }
            set { m_tag = string.IsNullOrEmpty(value) ? throw new ArgumentException("Tag is not defined.") : value; }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            // A RectTransform replaces the plain Transform, as in the engine.
            if (component is Transform added)
            {
                m_components.Remove(transform);
                transform = added;
            }
            component.gameObject = this;
            m_components.Add(component);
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
    }
}
