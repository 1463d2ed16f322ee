/*
 * Converts ItemManagerDescription to JSON and back. Its only own field, the items path, is stored
 * as a nested "items" object that a PathDescriptionSerializer writes and reads.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using Fog.Model.Paths;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Items
{
    public sealed class ItemManagerDescriptionSerializer : DescriptionSerializerJson<ItemManagerDescription>
    {
        public PathDescriptionSerializer PathDescriptionSerializer { get; }

        public ItemManagerDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
            PathDescriptionSerializer = new PathDescriptionSerializer(factoryManager);
        }

        protected override SerializeDataJson OnSerialize(ItemManagerDescription target)
        {
            var data = base.OnSerialize(target);

            data["items"] = PathDescriptionSerializer.Serialize(target.Items);

            return data;
        }

        protected override void OnDeserialize(ItemManagerDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // Deserialize fills the existing Items instance, which is read-only on the
            // description, rather than replacing it.
            PathDescriptionSerializer.Deserialize(target.Items, data.TryGetData("items"));
        }
    }
}
