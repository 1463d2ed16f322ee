using ALDERIX.Core.Initialize;
using ALDERIX.Core.Manager;

namespace ALDERIX.Core.Element
{
    /// <summary>
    /// A runtime object built from a description for a manager.
    /// </summary>
    public interface IElement : IInitialize
    {
        IManager Manager { get; }
    }
}
