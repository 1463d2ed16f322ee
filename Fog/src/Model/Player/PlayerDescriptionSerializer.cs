using ALDERIX.Core.Factory;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Player
{
    /// <summary>
    /// Reads and writes the player description's typed "components".
    /// </summary>
    public sealed class PlayerDescriptionSerializer : EntityDescriptionSerializerJson<PlayerDescription>
    {
        public PlayerDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }
    }
}
