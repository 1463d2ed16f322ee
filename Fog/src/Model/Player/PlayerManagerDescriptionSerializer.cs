/*
 * Converts PlayerManagerDescription to and from JSON. It runs the base description serializer,
 * then nests the player description under the "player" key using its own
 * PlayerDescriptionSerializer.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Player
{
    public sealed class PlayerManagerDescriptionSerializer : DescriptionSerializerJson<PlayerManagerDescription>
    {
        public PlayerDescriptionSerializer PlayerDescriptionSerializer { get; }

        public PlayerManagerDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
            PlayerDescriptionSerializer = new PlayerDescriptionSerializer(factoryManager);
        }

        protected override SerializeDataJson OnSerialize(PlayerManagerDescription target)
        {
            SerializeDataJson result = base.OnSerialize(target);

            result["player"] = PlayerDescriptionSerializer.Serialize(target.Player);

            return result;
        }

        protected override void OnDeserialize(PlayerManagerDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // Reads the same "player" key that OnSerialize writes, so the two must change
            // together.
            PlayerDescriptionSerializer.Deserialize(target.Player, data.TryGetData("player"));
        }
    }
}
