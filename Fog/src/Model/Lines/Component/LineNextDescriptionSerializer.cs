using System;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line next description serializer class.
    /// </summary>
    public sealed class LineNextDescriptionSerializer : DescriptionSerializerJson<LineNextDescription>
    {
        /// <summary>
        /// Creates line next description serializer instance.
        /// </summary>
        /// <param name="factoryManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="factoryManager"/> is null.
        /// </exception>
        public LineNextDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(LineNextDescription target)
        {
            SerializeDataJson result = base.OnSerialize(target);

            result["line"] = target.Line;

            // Auto is written only when true; a missing key reads back as false, so the round trip
            // keeps the value.
            if (target.Auto)
            {
                result["auto"] = target.Auto;
            }

            return result;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(LineNextDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // A missing line key falls back to "0", unlike the other line fields, which fall back
            // to an empty string.
            target.Line = data.TryGet("line", "0");
            // Absent auto means manual advance, matching the serializer that omits false.
            target.Auto = data.TryGet("auto", false);
        }
    }
}
