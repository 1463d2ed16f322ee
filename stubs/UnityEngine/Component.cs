// A plain stand-in for the Unity engine: components, behaviours and scripts with their coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        [field: NonSerialized] public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// A script: the engine calls its Awake, Start, Update, LateUpdate, OnDestroy and
    /// OnApplicationFocus/Pause/Quit methods, found by name whatever their visibility.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awake, started;

        /// <summary>
        /// Runs the routine at once up to its first yield; it then goes on in the frames the host
        /// steps (after Update) and stops when this object is destroyed or deactivated. An inactive
        /// object starts none: an error is logged and null returned, as in the engine.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return null;
            }
            return EngineLoop.Run(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in EngineLoop.Coroutines)
                if (coroutine.owner == this && coroutine.routine == routine) coroutine.done = true;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this) routine.done = true;
        }
    }
}
