using ALDERIX.Core.Manager;
using ALDERIX.Ecs.Entity;
using UnityEngine;

namespace ALDERIX.Unity.View
{
    /// <summary>
    /// A scene object backed by an entity: at Start (so fields set right after Instantiate are in
    /// place) it builds the entity from OnCreateDescription() for the running game and initializes
    /// it; when destroyed it uninitializes it.
    /// </summary>
    public abstract class ViewComponent : MonoBehaviour
    {
        public IEntity Entity { get; private set; }

        protected abstract ViewEntityDescription OnCreateDescription();

        protected virtual void Start()
        {
            ViewEntityDescription description = OnCreateDescription();

            description.MonoBehaviour = this;

            Entity = description.Build(ManagerInstance.Instance);
            Entity.Initialize();
        }

        protected virtual void OnDestroy()
        {
            Entity?.Uninitialize();
        }
    }
}
