using ALDERIX.Core.Collections;
using ALDERIX.Core.Element;
using ALDERIX.Ecs.Component;

namespace ALDERIX.Ecs.Entity
{
    /// <summary>
    /// An element made of components, keyed by their description ids.
    /// </summary>
    public interface IEntity : IElement
    {
        CollectionDictionary<string, IComponent> Components { get; }

        EntityDescription GetDescription();
    }
}
