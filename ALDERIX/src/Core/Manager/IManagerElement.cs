using ALDERIX.Core.Element;

namespace ALDERIX.Core.Manager
{
    /// <summary>
    /// An element held by the manager for the whole game.
    /// </summary>
    public interface IManagerElement : IElement
    {
    }
}
