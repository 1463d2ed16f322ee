/*
 * Serializes a LineNextByItemDescription as its fallback line plus a comparers block, produced by
 * a nested LineNextByItemComparerDescriptionSerializer. Reading mirrors writing: first the line
 * key, then the comparers data is handed to DescriptionSerializerJsonUtility together with the
 * builder that creates empty comparer descriptions.
 */
using System;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    public sealed class LineNextByItemDescriptionSerializer : DescriptionSerializerJson<LineNextByItemDescription>
    {
        public Builder<LineNextByItemComparerDescription> LineNextByItemComparerDescriptionBuilder { get; } = new Builder<LineNextByItemComparerDescription>(() => new LineNextByItemComparerDescription());

        public LineNextByItemDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
            // The nested serializer is created once per instance and shares this serializer's
            // factory manager.
            LineNextByItemComparerDescriptionSerializer = new LineNextByItemComparerDescriptionSerializer(factoryManager);
        }

        public LineNextByItemComparerDescriptionSerializer LineNextByItemComparerDescriptionSerializer { get; }

        protected override SerializeDataJson OnSerialize(LineNextByItemDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["line"] = target.Line;
            data["comparers"] = DescriptionSerializerJsonUtility.Serialize(target.Comparers, "comparers", LineNextByItemComparerDescriptionSerializer);

            return data;
        }

        protected override void OnDeserialize(LineNextByItemDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            target.Line = data.TryGet("line", String.Empty);

            // The comparers data is read with the nested serializer and the builder, into the
            // target's own get-only dictionary.
            DescriptionSerializerJsonUtility.Deserialize(target.Comparers, data.TryGetData("comparers"), LineNextByItemComparerDescriptionSerializer, LineNextByItemComparerDescriptionBuilder);
        }
    }
}
