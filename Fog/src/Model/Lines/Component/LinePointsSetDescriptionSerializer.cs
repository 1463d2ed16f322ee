using System;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line points set description serializer class.
    /// </summary>
    public sealed class LinePointsSetDescriptionSerializer : DescriptionSerializerJson<LinePointsSetDescription>
    {
        /// <summary>
        /// Creates line points set description serializer instance.
        /// </summary>
        /// <param name="factoryManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="factoryManager"/> is null.
        /// </exception>
        public LinePointsSetDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(LinePointsSetDescription target)
        {
            SerializeDataJson result = base.OnSerialize(target);

            result["name"] = target.Name;
            result["value"] = target.Value;

            return result;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(LinePointsSetDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            target.Name = data.TryGet("name", string.Empty);
            // A missing value sets the property to 0.
            target.Value = data.TryGet("value", 0F);
        }
    }
}
