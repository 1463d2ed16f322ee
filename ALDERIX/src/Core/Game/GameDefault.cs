using System;
using System.Collections.Generic;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Initialize;
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize;
using ALDERIX.Core.Update;
using ALDERIX.Unity.Coroutine;
using ALDERIX.Unity.Initialize;
using ALDERIX.Unity.Scenes;

namespace ALDERIX.Core.Game
{
    /// <summary>
    /// The game: set ManagerSerializer and ManagerSerializeData (the game description), then
    /// Initialize. It registers every factory in the loaded assemblies, builds the framework's own
    /// managers and then the description's elements (file order), makes the manager
    /// ManagerInstance.Instance and initializes the elements in that order.
    /// </summary>
    public class GameDefault : InitializeBase
    {
        public GameDefault()
        {
            Engine = new Engine(this);
        }

        public FactoryManager FactoryManager { get; } = new FactoryManager();

        public ISerializer ManagerSerializer { get; set; }

        public object ManagerSerializeData { get; set; }

        public Engine Engine { get; }

        /// <summary>
        /// The manager of the current run; null before the first Initialize.
        /// </summary>
        public ManagerDefault Manager { get; private set; }

        /// <summary>
        /// The framework's own managers, built and initialized before the description's elements.
        /// </summary>
        protected virtual IEnumerable<ManagerElementDescription> CreateOwnDescriptions()
        {
            yield return new UpdateManagerDescription();
            yield return new CoroutineManagerDescription();
            yield return new InitializeManagerDescription();
            yield return new SceneManagerDescription();
        }

        protected override void OnInitialize()
        {
            FactoryManager.AddFactories(AppDomain.CurrentDomain.GetAssemblies());

            var description = new ManagerDescription();

            if (ManagerSerializer != null && ManagerSerializeData != null)
            {
                ManagerSerializer.Deserialize(description, ManagerSerializeData);
            }

            Manager = new ManagerDefault(FactoryManager);

            foreach (ManagerElementDescription own in CreateOwnDescriptions())
            {
                Manager.Add(own.Build(Manager));
            }

            foreach (KeyValuePair<string, ManagerElementDescription> pair in description.Elements)
            {
                Manager.Add(pair.Value.Build(Manager));
            }

            ManagerInstance.Instance = Manager;

            Manager.Initialize();
        }

        protected override void OnUninitialize()
        {
            Manager.Uninitialize();

            if (ManagerInstance.Instance == Manager)
            {
                ManagerInstance.Instance = null;
            }
        }
    }
}
