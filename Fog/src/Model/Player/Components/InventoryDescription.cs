using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// Inventory description class.
    /// </summary>
    [SerializeType("inventory")]
    public sealed class InventoryDescription : ComponentDescription
    {
        /// <summary>
        /// Creates inventory description instance.
        /// </summary>
        public InventoryDescription()
        {
        }

        /// <inheritdoc />
        public override IComponent Build(IEntity entity)
        {
            // The inventory starts empty; its items come from saved player data, not from this
            // description.
            return new Inventory(entity, this);
        }
    }
}
