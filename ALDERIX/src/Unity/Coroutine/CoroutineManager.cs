using System.Collections;
using ALDERIX.Core.Manager;
using UnityEngine;

namespace ALDERIX.Unity.Coroutine
{
    /// <summary>
    /// Runs the game's routines on the engine's coroutines, on a GameObject of its own that lives
    /// while the manager is initialized.
    /// </summary>
    public sealed class CoroutineManager : ManagerElement<CoroutineManagerDescription>
    {
        private CoroutineRunner m_runner;

        public CoroutineManager(IManager manager, CoroutineManagerDescription description) : base(manager, description)
        {
        }

        public void Start(IEnumerator routine)
        {
            m_runner.StartCoroutine(routine);
        }

        /// <summary>
        /// Stops the routine given to Start; after the manager is uninitialized nothing runs anyway.
        /// </summary>
        public void Stop(IEnumerator routine)
        {
            m_runner?.StopCoroutine(routine);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            m_runner = new GameObject(nameof(CoroutineManager)).AddComponent<CoroutineRunner>();
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            Object.Destroy(m_runner.gameObject);

            m_runner = null;
        }

        private sealed class CoroutineRunner : MonoBehaviour
        {
        }
    }

    public sealed class CoroutineManagerDescription : ManagerElementDescription
    {
        public CoroutineManagerDescription() : base(typeof(CoroutineManager))
        {
        }

        public override IManagerElement Build(IManager manager)
        {
            return new CoroutineManager(manager, this);
        }
    }
}
