using ALDERIX.Core.Collections;
using ALDERIX.Core.Description;

namespace ALDERIX.Core.Manager
{
    /// <summary>
    /// The game description: its manager elements by id, in file order.
    /// </summary>
    public sealed class ManagerDescription : DescriptionBase
    {
        public CollectionDictionary<string, ManagerElementDescription> Elements { get; } = new CollectionDictionary<string, ManagerElementDescription>();
    }
}
