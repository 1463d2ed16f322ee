/*
 * Holds the item key for a line_inventory_add component. Build wraps it in a LineInventoryAdd,
 * which adds the item to the player's inventory unless the player is rebuilding.
 */
using ALDERIX.Core.Serialize;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines.Component
{
    [SerializeType("line_inventory_add")]
    public sealed class LineInventoryAddDescription : ComponentDescription
    {
        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        public string Item { get; set; }

        public override IComponent Build(IEntity entity)
        {
            return new LineInventoryAdd(entity, this);
        }
    }
}
