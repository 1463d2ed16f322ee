/*
 * Converts an ItemDescription to JSON and back, storing its image path as a nested "image" object
 * handled by a PathDescriptionSerializer created with the same factory manager.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using Fog.Model.Paths;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Items
{
    public sealed class ItemDescriptionSerializer : DescriptionSerializerJson<ItemDescription>
    {
        public PathDescriptionSerializer PathDescriptionSerializer { get; }

        public ItemDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
            PathDescriptionSerializer = new PathDescriptionSerializer(factoryManager);
        }

        protected override SerializeDataJson OnSerialize(ItemDescription target)
        {
            var data = base.OnSerialize(target);

            data["image"] = PathDescriptionSerializer.Serialize(target.Image);

            return data;
        }

        protected override void OnDeserialize(ItemDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // Only the image path is read here; the Sprite is not serialized and is filled in
            // later by ItemManager.
            PathDescriptionSerializer.Deserialize(target.Image, data.TryGetData("image"));
        }
    }
}
