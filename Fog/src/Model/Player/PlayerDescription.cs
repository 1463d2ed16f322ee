using ALDERIX.Core.Manager;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Player
{
    /// <summary>
    /// Describes the player entity: its components (points, inventory) come from the game
    /// description.
    /// </summary>
    public sealed class PlayerDescription : EntityDescription
    {
        public override IEntity Build(IManager manager)
        {
            return new Player(manager, this);
        }
    }
}
