/*
 * Converts one status state to JSON with its "name" text key and "value" threshold, and back.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Player.Components
{
    public sealed class StatusStateDescriptionSerializer : DescriptionSerializerJson<StatusStateDescription>
    {
        public StatusStateDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        protected override SerializeDataJson OnSerialize(StatusStateDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["name"] = target.Name;
            data["value"] = target.Value;

            return data;
        }

        protected override void OnDeserialize(StatusStateDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // A missing name reads as an empty string, and a missing threshold reads as 0. A state
            // with no stored value is therefore reached by any points value of 0 or more.
            target.Name = data.TryGet("name", string.Empty);
            target.Value = data.TryGet("value", 0F);
        }
    }
}
