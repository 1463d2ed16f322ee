/*
 * Registers a builder so that PlayerManagerDescription is serialized by a new
 * PlayerManagerDescriptionSerializer made from the manager the factory passes in.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Player
{
    public sealed class PlayerSerializeFactory : SerializerFactoryDescription
    {
        public PlayerSerializeFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            Builders.Add<PlayerManagerDescription>(new SerializerBuilder(manager => new PlayerManagerDescriptionSerializer(manager)));
        }
    }
}
