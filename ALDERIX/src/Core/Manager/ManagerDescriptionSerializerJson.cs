/*
 * Converts the game description to and from JSON data. The base class handles the Id. The
 * "elements" entry holds one typed object per manager element, built and read through the factory
 * manager's registered builders and serializers.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace ALDERIX.Core.Manager
{
    /// <summary>
    /// Reads the game description file: { "elements": { "id": { "type": "ad_manager", ... } } },
    /// typed entries in file order.
    /// </summary>
    public sealed class ManagerDescriptionSerializerJson : DescriptionSerializerJson<ManagerDescription>
    {
        public ManagerDescriptionSerializerJson(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        protected override SerializeDataJson OnSerialize(ManagerDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["elements"] = DescriptionSerializerJsonUtility.SerializeTyped(target.Elements, "elements", FactoryManager);

            return data;
        }

        protected override void OnDeserialize(ManagerDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // Clearing first makes reading replace the whole element set instead of merging with
            // it. A missing "elements" key yields empty data, so the set ends up empty.
            target.Elements.Clear();

            DescriptionSerializerJsonUtility.DeserializeTyped(target.Elements, data.TryGetData("elements"), FactoryManager);
        }
    }
}
