using System;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// Player components serializer entity factory class.
    /// </summary>
    public sealed class PlayerComponentsSerializeFactory : SerializerFactoryDescription
    {
        /// <summary>
        /// Creates player components factory instance.
        /// </summary>
        /// <param name="serializeManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="serializeManager"/> is null.
        /// </exception>
        public PlayerComponentsSerializeFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            Builders.Add<PointsDescription>(new SerializerBuilder(manager => new PointsDescriptionSerializer(manager)));
            // Points property descriptions have their own serializer.
            Builders.Add<PointsPropertyDescription>(new SerializerBuilder(manager => new PointsPropertyDescriptionSerializer(manager)));
            // Points is also registered as a runtime component, so current values are saved in
            // addition to the description.
            Builders.Add<Points>(new SerializerBuilder(manager => new PointsSerializer(manager)));

            Builders.Add<Inventory>(new SerializerBuilder(manager => new InventorySerializer(manager)));
        }
    }
}
