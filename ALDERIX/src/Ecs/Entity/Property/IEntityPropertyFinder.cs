using ALDERIX.Ecs.Property;

namespace ALDERIX.Ecs.Entity.Property
{
    /// <summary>
    /// Finds one property on an entity.
    /// </summary>
    public interface IEntityPropertyFinder
    {
        /// <summary>
        /// Returns null when the entity has no such property.
        /// </summary>
        IProperty Find(IEntity entity);
    }
}
