using ALDERIX.Ecs.Entity;

namespace ALDERIX.Ecs.Comparer
{
    /// <summary>
    /// A condition on an entity.
    /// </summary>
    public interface IComparer
    {
        bool Compare(IEntity entity);
    }
}
