using System;
using ALDERIX.Core.Description;
using ALDERIX.Core.Initialize;
using ALDERIX.Core.Manager;

namespace ALDERIX.Core.Element
{
    /// <summary>
    /// A runtime object with its manager and the description it was built from.
    /// </summary>
    public abstract class Element<TDescription> : InitializeBase, IElement where TDescription : DescriptionBase
    {
        protected Element(IManager manager, TDescription description)
        {
            Manager = manager ?? throw new ArgumentNullException(nameof(manager));
            Description = description ?? throw new ArgumentNullException(nameof(description));
        }

        public IManager Manager { get; }

        public TDescription Description { get; }
    }
}
