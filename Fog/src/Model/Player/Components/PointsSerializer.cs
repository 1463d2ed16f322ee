/*
 * Saves points as a flat JSON object of property name to current float value, and loads them back.
 * Both directions walk only the described properties, never the saved keys.
 */
using System.Collections.Generic;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Ecs.Property;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// Saves the current value of each described points property; on load a missing value goes
    /// back to the described starting value.
    /// </summary>
    public sealed class PointsSerializer : Serializer<Points, SerializeDataJson>
    {
        public PointsSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        protected override SerializeDataJson OnSerialize(Points target)
        {
            var result = new SerializeDataJson("points");

            // Keys come from the description, so a player property that is not described is not
            // saved.
            foreach (KeyValuePair<string, PointsPropertyDescription> pair in target.Description.Properties)
            {
                result[pair.Key] = target.Properties.Get<Property<float>>(pair.Key).Value;
            }

            return result;
        }

        protected override void OnDeserialize(Points target, SerializeDataJson data)
        {
            foreach (KeyValuePair<string, PointsPropertyDescription> pair in target.Description.Properties)
            {
                // A described property with no saved value goes back to its starting value. For
                // example, with "gold" described at 10 and a save that lacks "gold", the property
                // becomes 10. A saved key that is not described is ignored.
                target.Properties.Get<Property<float>>(pair.Key).Value = data.TryGet(pair.Key, pair.Value.Value);
            }
        }
    }
}
