/*
 * Adds an entity's components to the description JSON serializer. Serializing takes the base data
 * and then adds a "components" entry made by SerializeTyped. Deserializing reads the base fields,
 * empties the target's component dictionary, then refills it from the "components" data through
 * DeserializeTyped.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace ALDERIX.Ecs.Entity
{
    /// <summary>
    /// Writes and reads an entity description's components as typed entries under "components".
    /// </summary>
    public abstract class EntityDescriptionSerializerJson<T> : DescriptionSerializerJson<T> where T : EntityDescription
    {
        protected EntityDescriptionSerializerJson(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        protected override SerializeDataJson OnSerialize(T target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["components"] = DescriptionSerializerJsonUtility.SerializeTyped(target.Components, "components", FactoryManager);

            return data;
        }

        protected override void OnDeserialize(T target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // Clearing first means components that are on the target but absent from the data do
            // not survive deserialization.
            target.Components.Clear();

            DescriptionSerializerJsonUtility.DeserializeTyped(target.Components, data.TryGetData("components"), FactoryManager);
        }
    }
}
