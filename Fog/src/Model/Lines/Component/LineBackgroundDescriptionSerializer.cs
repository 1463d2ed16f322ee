/*
 * Converts LineBackgroundDescription to JSON and back, storing Background under the key
 * background.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    public sealed class LineBackgroundDescriptionSerializer : DescriptionSerializerJson<LineBackgroundDescription>
    {
        public LineBackgroundDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        protected override SerializeDataJson OnSerialize(LineBackgroundDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["background"] = target.Background;

            return data;
        }

        protected override void OnDeserialize(LineBackgroundDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);
            
            // A missing key yields an empty string, whereas a description that was never
            // deserialized keeps Background null, so readers may see either.
            target.Background = data.TryGet("background", string.Empty);
        }
    }
}
