using ALDERIX.Core.Description;

namespace ALDERIX.Ecs.Comparer
{
    /// <summary>
    /// Describes a condition and makes a comparer for it.
    /// </summary>
    public abstract class ComparerDescription : DescriptionBase
    {
        public abstract IComparer GetComparer();
    }
}
