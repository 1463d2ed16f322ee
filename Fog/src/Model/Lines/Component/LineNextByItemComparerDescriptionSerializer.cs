/*
 * Writes and reads the line and item keys of a LineNextByItemComparerDescription on top of the
 * base JSON data. LineNextByItemDescriptionSerializer creates one of these for its comparers.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    public sealed class LineNextByItemComparerDescriptionSerializer : DescriptionSerializerJson<LineNextByItemComparerDescription>
    {
        public LineNextByItemComparerDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        protected override SerializeDataJson OnSerialize(LineNextByItemComparerDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["line"] = target.Line;
            data["item"] = target.Item;

            return data;
        }

        protected override void OnDeserialize(LineNextByItemComparerDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // Missing keys read as String.Empty, so a comparer without an item matches only an
            // inventory entry that is itself empty.
            target.Line = data.TryGet("line", System.String.Empty);
            target.Item = data.TryGet("item", System.String.Empty);
        }
    }
}
