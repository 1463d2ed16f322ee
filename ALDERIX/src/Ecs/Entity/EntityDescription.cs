using ALDERIX.Core.Collections;
using ALDERIX.Core.Description;
using ALDERIX.Core.Manager;
using ALDERIX.Ecs.Component;

namespace ALDERIX.Ecs.Entity
{
    /// <summary>
    /// Describes an entity: its component descriptions by id, and how to build it.
    /// </summary>
    public abstract class EntityDescription : DescriptionBase
    {
        public CollectionDictionary<string, ComponentDescription> Components { get; } = new CollectionDictionary<string, ComponentDescription>();

        public abstract IEntity Build(IManager manager);

        public T Build<T>(IManager manager) where T : IEntity
        {
            return (T)Build(manager);
        }
    }
}
