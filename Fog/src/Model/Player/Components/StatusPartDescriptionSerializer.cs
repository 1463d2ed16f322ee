/*
 * Converts a status part description to JSON with its "property" name and its "states" collection,
 * and back. Each state goes through StatusStateDescriptionSerializer. On read, the builder makes a
 * new state object for each stored entry after the old states have been cleared.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Player.Components
{
    public sealed class StatusPartDescriptionSerializer : DescriptionSerializerJson<StatusPartDescription>
    {
        /// <summary>
        /// On read, this makes a fresh state description for each stored entry, which
        /// StateDescriptionSerializer then fills.
        /// </summary>
        public Builder<StatusStateDescription> StateDescriptionBuilder { get; } = new Builder<StatusStateDescription>(() => new StatusStateDescription());
        public StatusStateDescriptionSerializer StateDescriptionSerializer { get; }

        public StatusPartDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
            StateDescriptionSerializer = new StatusStateDescriptionSerializer(factoryManager);
        }

        protected override SerializeDataJson OnSerialize(StatusPartDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["property"] = target.Property;
            // The states dictionary is written under the "states" name through the shared utility,
            // in the same way the points properties are written.
            data["states"] = DescriptionSerializerJsonUtility.Serialize(target.States, "states", StateDescriptionSerializer);

            return data;
        }

        protected override void OnDeserialize(StatusPartDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // A part stored without "property" gets an empty name, not null.
            target.Property = data.TryGet("property", string.Empty);
            // The states are cleared first so that only the ones listed in this data remain, not a
            // mix with states read earlier.
            target.States.Clear();

            DescriptionSerializerJsonUtility.Deserialize(target.States, data.TryGetData("states"), StateDescriptionSerializer, StateDescriptionBuilder);
        }
    }
}
