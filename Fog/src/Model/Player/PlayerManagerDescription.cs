/*
 * Serializable configuration for the player manager. It holds the PlayerDescription that
 * PlayerManager builds its Player from, and Build creates the manager from this description.
 */
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Player
{
    [SerializeType("player_manager")]
    public sealed class PlayerManagerDescription : ManagerElementDescription
    {
        public PlayerDescription Player { get; } = new PlayerDescription();

        public PlayerManagerDescription() : base(typeof(PlayerManager))
        {
        }

        public override IManagerElement Build(IManager manager)
        {
            return new PlayerManager(manager, this);
        }
    }
}
