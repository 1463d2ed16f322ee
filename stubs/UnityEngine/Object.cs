// A plain stand-in for the Unity engine: objects, Instantiate's copy, Destroy and FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] private string m_name;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        /// <summary>
        /// Copies the whole GameObject hierarchy of original (a GameObject or a Component) under
        /// parent and returns the copy of original. Components are made fresh and get the serialized
        /// fields (Unity's rules for scripts, every field for the engine's own components); references
        /// into the copied hierarchy point at the copies, others stay. Awake runs on active copies.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            GameObject root = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            GameObject copy = CopyObject(root, map, pairs);
            copy.name = root.name + "(Clone)";
            foreach ((Component from, Component to) in pairs) CopyFields(from, to, map, 0);
            copy.activeSelf = root.activeSelf;
            copy.transform.parent = parent;
            return (T)map[original];
        }

        /// <summary>
        /// Takes effect at the end of the current frame (or of the next one the host steps):
        /// OnDestroy runs on awakened behaviours, coroutines stop, the object leaves its parent.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) EngineLoop.Destroying.Add(obj);
        }

        /// <summary>The first live component of type T on an active object, in creation order.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineLoop.Objects)
                if (go.activeInHierarchy && go.GetComponent<T>() is T found) return found;
            return null;
        }

        // The copied root stays inactive until its fields are copied, so no Awake runs before.
        private static GameObject CopyObject(GameObject from, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var to = new GameObject(from.name) { layer = from.layer, tag = from.tag, activeSelf = map.Count > 0 && from.activeSelf };
            map[from] = to;
            foreach (Component c in from.Components)
            {
                Component made = to.Add(c.GetType());
                map[c] = made;
                pairs.Add((c, made));
            }
            for (int i = 0; i < from.transform.childCount; i++)
                CopyObject(from.transform.GetChild(i).gameObject, map, pairs).transform.parent = to.transform;
            return to;
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || EngineLoop.Own(t) || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType, EngineLoop.Own(t)))
                        f.SetValue(to, Copy(f.GetValue(from), map, depth));
        }

        // Unity's serializable field types; the engine's own fields may hold its own classes too.
        private static bool Serializable(Type t, bool own)
        {
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsArray) return Serializable(t.GetElementType(), own);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0], own);
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || own || (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType);
        }

        // Nested plain objects are made through their constructor, then get their serialized fields
        // (Unity stops at ten levels).
        private static object Copy(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (value is Object o) return map.TryGetValue(o, out Object c) ? c : o;
            if (depth >= 10) return null;
            if (value is Array array)
            {
                Array result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) result.SetValue(Copy(array.GetValue(i), map, depth + 1), i);
                return result;
            }
            Type type = value.GetType();
            object made = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
            if (value is IList list) foreach (object item in list) ((IList)made).Add(Copy(item, map, depth + 1));
            else CopyFields(value, made, map, depth + 1);
            return made;
        }
    }

    public sealed class Material : Object
    {
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class Texture2D : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text = "") { this.text = text; }

        public string text { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
