using System;
using System.Collections;
using System.Linq;
using ALDERIX.Core.Manager;
using ALDERIX.Unity.Coroutine;

namespace ALDERIX.Unity.Initialize
{
    /// <summary>
    /// From the frame after the game initializes, runs every manager element's InitializeAsync,
    /// one after the other in the manager's order, then raises ManagersInitialized.
    /// </summary>
    public sealed class InitializeManager : ManagerElement<InitializeManagerDescription>
    {
        private IEnumerator m_routine;

        public InitializeManager(IManager manager, InitializeManagerDescription description) : base(manager, description)
        {
        }

        public event Action ManagersInitialized;

        protected override void OnInitialize()
        {
            base.OnInitialize();

            m_routine = Routine();

            Manager.Get<CoroutineManager>().Start(m_routine);
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            if (m_routine != null)
            {
                Manager.Get<CoroutineManager>().Stop(m_routine);

                m_routine = null;
            }
        }

        private IEnumerator Routine()
        {
            // The elements after this one are initialized within the same call as it.
            yield return null;

            foreach (IInitializeAsync element in Manager.Elements.OfType<IInitializeAsync>().ToList())
            {
                yield return element.InitializeAsync();
            }

            m_routine = null;

            ManagersInitialized?.Invoke();
        }
    }

    public sealed class InitializeManagerDescription : ManagerElementDescription
    {
        public InitializeManagerDescription() : base(typeof(InitializeManager))
        {
        }

        public override IManagerElement Build(IManager manager)
        {
            return new InitializeManager(manager, this);
        }
    }
}
