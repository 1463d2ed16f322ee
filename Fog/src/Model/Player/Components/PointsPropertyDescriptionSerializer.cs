/*
 * Converts one points property to JSON with a "value" number and a "color" string, and back. A
 * missing value reads as 0, and a missing or bad colour reads as white.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;
using UnityEngine;

namespace Fog.Model.Player.Components
{
    public sealed class PointsPropertyDescriptionSerializer : DescriptionSerializerJson<PointsPropertyDescription>
    {
        public PointsPropertyDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        protected override SerializeDataJson OnSerialize(PointsPropertyDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["value"] = target.Value;
            // The colour is written as "#" plus RRGGBBAA hex. For example white gives "#FFFFFFFF",
            // the same form as the default used when reading.
            data["color"] = "#" + ColorUtility.ToHtmlStringRGBA(target.Color);

            return data;
        }

        protected override void OnDeserialize(PointsPropertyDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // A property stored without "value" starts at 0, not at any earlier value of the
            // target.
            target.Value = data.TryGet("value", 0F);

            // A missing or unreadable colour is white, which shows no badge.
            target.Color = ColorUtility.TryParseHtmlString(data.TryGet("color", "#FFFFFFFF"), out Color color) ? color : Color.white;
        }
    }
}
