// A plain stand-in for the Unity engine: coroutines and what they wait on, time and key input.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> wait;
        internal int frame;
        internal bool done;

        internal Coroutine()
        {
        }
    }

    /// <summary>Waits in game time (the sum of the steps).</summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Waits in real time; each yield of it starts its wait anew, as in the engine.</summary>
    public sealed class WaitForSecondsRealtime : IEnumerator
    {
        private readonly float m_seconds;
        private double m_until = -1;

        public WaitForSecondsRealtime(float time)
        {
            m_seconds = time;
        }

        public object Current { get { return null; } }

        public bool MoveNext()
        {
            if (m_until < 0) m_until = EngineLoop.Clock + m_seconds;
            bool waiting = EngineLoop.Clock < m_until;
            if (!waiting) m_until = -1;
            return waiting;
        }

        public void Reset()
        {
        }
    }

    /// <summary>Done from the frame the engine finishes it in (resource loads: the next frame).</summary>
    public class AsyncOperation
    {
        internal int doneFrame;

        internal AsyncOperation(int doneFrame)
        {
            this.doneFrame = doneFrame;
        }

        public bool isDone { get { return EngineLoop.Frame >= doneFrame; } }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return EngineLoop.Down.Contains(key);
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }
}
