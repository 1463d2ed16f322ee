using System;
using ALDERIX.Core.Description;

namespace ALDERIX.Core.Manager
{
    /// <summary>
    /// Describes a manager element of the given type and builds it.
    /// </summary>
    public abstract class ManagerElementDescription : DescriptionBase
    {
        protected ManagerElementDescription(Type type)
        {
            Type = type;
        }

        /// <summary>
        /// The type of the element Build makes.
        /// </summary>
        public Type Type { get; }

        public abstract IManagerElement Build(IManager manager);
    }
}
