/*
 * Converts LineAdDescription to JSON and back, storing Wait under the key wait next to whatever
 * the base serializer writes.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    public sealed class LineAdDescriptionSerializer : DescriptionSerializerJson<LineAdDescription>
    {
        public LineAdDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        protected override SerializeDataJson OnSerialize(LineAdDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["wait"] = target.Wait;

            return data;
        }

        protected override void OnDeserialize(LineAdDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);
            
            // A missing wait key gives 5, while a new description that is built without
            // deserializing starts at 0.
            target.Wait = data.TryGet("wait", 5F);
        }
    }
}
