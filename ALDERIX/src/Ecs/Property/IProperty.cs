using System;

namespace ALDERIX.Ecs.Property
{
    public interface IProperty
    {
        /// <summary>
        /// Raised after the stored value changes.
        /// </summary>
        event Action<IProperty> Changed;
    }
}
