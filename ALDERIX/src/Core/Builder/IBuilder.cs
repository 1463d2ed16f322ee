using System;

namespace ALDERIX.Core.Builder
{
    /// <summary>
    /// Makes new empty objects of one type.
    /// </summary>
    public interface IBuilder
    {
        Type Type { get; }

        object Build();
    }
}
