/*
 * Converts a points description to JSON and back. Its two status parts go through one shared
 * StatusPartDescriptionSerializer, and its properties go through DescriptionSerializerJsonUtility,
 * using the property serializer and a builder. On read, First and Second are filled in place,
 * while Properties is emptied and rebuilt from the data.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// Reads and writes the points description: the two status parts under "first" and "second"
    /// and the points properties under "properties".
    /// </summary>
    public sealed class PointsDescriptionSerializer : DescriptionSerializerJson<PointsDescription>
    {
        /// <summary>
        /// On read, this makes a fresh empty PointsPropertyDescription for each stored entry, which
        /// the property serializer then fills.
        /// </summary>
        public Builder<PointsPropertyDescription> PropertyDescriptionBuilder { get; } = new Builder<PointsPropertyDescription>(() => new PointsPropertyDescription());
        public PointsPropertyDescriptionSerializer PropertyDescriptionSerializer { get; }
        public StatusPartDescriptionSerializer StatusPartDescriptionSerializer { get; }

        public PointsDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
            PropertyDescriptionSerializer = new PointsPropertyDescriptionSerializer(factoryManager);
            StatusPartDescriptionSerializer = new StatusPartDescriptionSerializer(factoryManager);
        }

        protected override SerializeDataJson OnSerialize(PointsDescription target)
        {
            // The base fields are written first, and the three keys below are added to that same
            // data.
            SerializeDataJson data = base.OnSerialize(target);

            data["first"] = StatusPartDescriptionSerializer.Serialize(target.First);
            data["second"] = StatusPartDescriptionSerializer.Serialize(target.Second);
            // The dictionary is passed along with the "properties" name, so each entry is written
            // through PropertyDescriptionSerializer.
            data["properties"] = DescriptionSerializerJsonUtility.Serialize(target.Properties, "properties", PropertyDescriptionSerializer);

            return data;
        }

        protected override void OnDeserialize(PointsDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // TryGetData is used because a key may be missing. First and Second are objects that
            // already exist and are filled in place, not replaced.
            StatusPartDescriptionSerializer.Deserialize(target.First, data.TryGetData("first"));
            StatusPartDescriptionSerializer.Deserialize(target.Second, data.TryGetData("second"));

            // Without this Clear, a property that the data no longer holds would stay from an
            // earlier read; after it the dictionary holds only what "properties" lists.
            target.Properties.Clear();

            DescriptionSerializerJsonUtility.Deserialize(target.Properties, data.TryGetData("properties"), PropertyDescriptionSerializer, PropertyDescriptionBuilder);
        }
    }
}
