using System.Collections.Generic;
using ALDERIX.Core.Factory;

namespace ALDERIX.Core.Manager
{
    /// <summary>
    /// The running game's elements and its registry of builders and serializers.
    /// </summary>
    public interface IManager
    {
        IFactoryManager FactoryManager { get; }

        /// <summary>
        /// The elements in the order they are initialized.
        /// </summary>
        IReadOnlyList<IManagerElement> Elements { get; }

        /// <summary>
        /// The first element that is a T; throws InvalidOperationException when there is none.
        /// </summary>
        T Get<T>();
    }
}
