using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using Fog.Model.Player;
using Fog.Model.Player.Components;
using Fog.Model.Quests;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Represents line inventory remove component.
    /// </summary>
    public sealed class LineInventoryRemove : ALDERIX.Ecs.Component.Component<LineInventoryRemoveDescription>, ILineComponent
    {
        /// <summary>
        /// Creates new instance of <see cref="LineInventoryRemove"/>.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="description">The description.</param>
        /// <exception cref="ArgumentNullException">Throws when required argument is null.</exception>
        public LineInventoryRemove(IEntity entity, LineInventoryRemoveDescription description) : base(entity, description)
        {
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // While the player is being rebuilt nothing is removed, so the removal is applied only
            // once.
            if (!Manager.Get<PlayerManager>().Rebuilding)
            {
                Inventory inventory = Manager.Get<PlayerManager>().Player.Components.Get<Inventory>();

                // The item key from the description is passed to Remove directly, without an item
                // manager lookup.
                inventory.Remove(Description.Item);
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
