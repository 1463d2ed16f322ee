using ALDERIX.Core.Manager;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace ALDERIX.Unity.View
{
    /// <summary>
    /// Describes a view's entity: its components and the MonoBehaviour it belongs to.
    /// </summary>
    public sealed class ViewEntityDescription : EntityDescription
    {
        public UnityEngine.MonoBehaviour MonoBehaviour { get; set; }

        /// <summary>
        /// Adds the description under its own Id.
        /// </summary>
        public void AddComponent(ComponentDescription description)
        {
            Components.Add(description.Id, description);
        }

        public override IEntity Build(IManager manager)
        {
            return new ViewEntity(manager, this);
        }
    }

    public sealed class ViewEntity : Entity<ViewEntityDescription>
    {
        public ViewEntity(IManager manager, ViewEntityDescription description) : base(manager, description)
        {
        }
    }
}
