using System;
using System.Collections;
using UnityEngine;

namespace ALDERIX.Unity.Coroutine
{
    /// <summary>
    /// Runs one routine at a time on a MonoBehaviour: Start stops the one before.
    /// </summary>
    public sealed class CoroutineWrapper
    {
        private readonly MonoBehaviour m_mono;
        private UnityEngine.Coroutine m_coroutine;

        public CoroutineWrapper(MonoBehaviour mono)
        {
            m_mono = mono ?? throw new ArgumentNullException(nameof(mono));
        }

        public void Start(IEnumerator routine)
        {
            Stop();

            m_coroutine = m_mono.StartCoroutine(routine);
        }

        public void Stop()
        {
            if (m_coroutine != null)
            {
                m_mono.StopCoroutine(m_coroutine);

                m_coroutine = null;
            }
        }
    }
}
