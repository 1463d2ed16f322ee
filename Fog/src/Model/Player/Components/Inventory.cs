using System;
using System.Linq;
using ALDERIX.Core.Collections;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// Inventory component class.
    /// </summary>
    public sealed class Inventory : Component<InventoryDescription>
    {
        /// <summary>
        /// Gets inventory items.
        /// </summary>
        public CollectionList<string> Items { get; } = new CollectionList<string>();

        /// <summary>
        /// Creates component instance.
        /// </summary>
        /// <param name="entity">The entity instance.</param>
        /// <param name="description">The description instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="entity"/> is null.
        /// Thrown when <paramref name="description"/> is null.
        /// </exception>
        public Inventory(IEntity entity, InventoryDescription description) : base(entity, description)
        {
        }

        /// <summary>
        /// Add item.
        /// </summary>
        /// <param name="itemName">Inventory item.</param>
        public void Add(string itemName)
        {
            // Add does nothing for an item already present, so each name is held at most once.
            if (!Items.AsList().Contains(itemName))
            {
                Items.Add(itemName);
            }
        }

        /// <summary>
        /// Remove item.
        /// </summary>
        /// <param name="itemName">Inventory item.</param>
        public void Remove(string itemName)
        {
            int index = -1;

            // Only the first match is removed, and a name that is not present is ignored.
            for (var i = 0; i < Items.Count; i++)
            {
                if (Items[i] == itemName)
                {
                    index = i;
                    break;
                }
            }

            if (index > -1)
            {
                Items.RemoveAt(index);
            }
        }
    }
}
