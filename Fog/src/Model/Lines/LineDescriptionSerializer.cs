using System;
using Fog.Model.Lines.Component;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines
{
    /// <summary>
    /// Line description serializer class.
    /// </summary>
    public sealed class LineDescriptionSerializer : EntityDescriptionSerializerJson<LineDescription>
    {
        /// <summary>
        /// Creates line description serializer instance.
        /// </summary>
        /// <param name="factoryManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="factoryManager"/> is null.
        /// </exception>
        public LineDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(LineDescription target)
        {
            SerializeDataJson result = base.OnSerialize(target);

            // The base entity serializer writes the components; only line_type is added here.
            result["line_type"] = target.LineType;

            return result;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(LineDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // A missing line_type reads as an empty string.
            target.LineType = data.TryGet("line_type", string.Empty);
        }
    }
}
