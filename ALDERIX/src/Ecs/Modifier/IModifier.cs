using ALDERIX.Ecs.Entity;

namespace ALDERIX.Ecs.Modifier
{
    /// <summary>
    /// A change made to an entity.
    /// </summary>
    public interface IModifier
    {
        void Apply(IEntity entity);
    }
}
