/*
 * A description factory that adds one builder, which makes empty PlayerManagerDescription
 * instances, and passes the serialize manager to its base.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Player
{
    public sealed class PlayerDescriptionFactory : DescriptionFactoryDescription
    {
        public PlayerDescriptionFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            // Registers the builder for the "player_manager" description, beside
            // PlayerSerializeFactory's serializer.
            Add(new Builder<PlayerManagerDescription>(() => new PlayerManagerDescription()));
        }
    }
}
