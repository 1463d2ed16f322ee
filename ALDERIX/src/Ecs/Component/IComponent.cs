using ALDERIX.Core.Collections;
using ALDERIX.Core.Element;
using ALDERIX.Ecs.Entity;
using ALDERIX.Ecs.Property;

namespace ALDERIX.Ecs.Component
{
    /// <summary>
    /// A part of an entity, with named properties.
    /// </summary>
    public interface IComponent : IElement
    {
        IEntity Entity { get; }

        CollectionDictionary<string, IProperty> Properties { get; }
    }
}
