using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using Fog.Model.Items;
using Fog.Model.Player;
using Fog.Model.Player.Components;
using Fog.Model.Quests;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Represents line inventory add component.
    /// </summary>
    public sealed class LineInventoryAdd : ALDERIX.Ecs.Component.Component<LineInventoryAddDescription>, ILineComponent
    {
        /// <summary>
        /// Creates new instance of <see cref="LineInventoryAdd"/>.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="description">The description.</param>
        /// <exception cref="ArgumentNullException">Throws when required argument is null.</exception>
        public LineInventoryAdd(IEntity entity, LineInventoryAddDescription description) : base(entity, description)
        {
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // While the player is being rebuilt the item is not added again, so an item granted by
            // this line lands in the inventory only once.
            if (!Manager.Get<PlayerManager>().Rebuilding)
            {
                // The indexer lookup expects Description.Item to be a known item key.
                ItemDescription description = Manager.Get<ItemManager>().Items[Description.Item];
                Inventory inventory = Manager.Get<PlayerManager>().Player.Components.Get<Inventory>();

                // The inventory stores the item description's Id, not the raw key from this line.
                inventory.Add(description.Id);
            }
        }

        /// <summary>
        /// All the work happens in OnInitialize, so executing the line does nothing.
        /// </summary>
        public void Execute(Quest quest)
        {
        }
    }
}
