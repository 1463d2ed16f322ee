/*
 * Base for elements the manager holds; its description type must be a ManagerElementDescription.
 */
using ALDERIX.Core.Element;

namespace ALDERIX.Core.Manager
{
    public abstract class ManagerElement<TDescription> : Element<TDescription>, IManagerElement where TDescription : ManagerElementDescription
    {
        protected ManagerElement(IManager manager, TDescription description) : base(manager, description)
        {
        }
    }
}
