/*
 * Loads scenes on top of the ones already open and hands back each load as a routine that another
 * coroutine can yield to wait for it. The engine's AsyncOperation is wrapped in a private
 * CoroutineBase subclass whose body yields that operation once. The engine resumes a routine that
 * yields an AsyncOperation only after the operation is done. SceneManagerDescription builds this
 * element for the manager.
 */
using System.Collections;
using ALDERIX.Core.Manager;
using ALDERIX.Unity.Coroutine;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ALDERIX.Unity.Scenes
{
    public sealed class SceneManager : ManagerElement<SceneManagerDescription>
    {
        public SceneManager(IManager manager, SceneManagerDescription description) : base(manager, description)
        {
        }

        /// <summary>
        /// Starts loading the scene beside the loaded ones; the routine returned ends once it is
        /// loaded.
        /// </summary>
        public ICoroutine Load(SceneDescription scene)
        {
            // The engine begins loading as soon as LoadSceneAsync is called, not when the returned
            // routine is first run. A null scene throws a NullReferenceException here, before any
            // load starts.
            return new OperationCoroutine(UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scene.ScenePath, LoadSceneMode.Additive));
        }

        private sealed class OperationCoroutine : CoroutineBase
        {
            private readonly AsyncOperation m_operation;

            public OperationCoroutine(AsyncOperation operation)
            {
                m_operation = operation;
            }

            protected override IEnumerator Enumerator()
            {
                // This single yield holds the caller until the engine reports the operation done,
                // and the routine then ends.
                yield return m_operation;
            }
        }
    }

    public sealed class SceneManagerDescription : ManagerElementDescription
    {
        public SceneManagerDescription() : base(typeof(SceneManager))
        {
        }

        public override IManagerElement Build(IManager manager)
        {
            return new SceneManager(manager, this);
        }
    }
}
