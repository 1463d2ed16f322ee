using ALDERIX.Core.Description;
using ALDERIX.Core.Manager;

namespace ALDERIX.Core.Element
{
    /// <summary>
    /// Describes an element and builds it.
    /// </summary>
    public abstract class ElementDescription : DescriptionBase
    {
        public abstract IElement Build(IManager manager);

        public T Build<T>(IManager manager) where T : IElement
        {
            return (T)Build(manager);
        }
    }
}
