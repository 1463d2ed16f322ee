using ALDERIX.Core.Description;
using ALDERIX.Ecs.Entity;

namespace ALDERIX.Ecs.Component
{
    /// <summary>
    /// Describes a component and builds it for an entity.
    /// </summary>
    public abstract class ComponentDescription : DescriptionBase
    {
        public abstract IComponent Build(IEntity entity);
    }
}
