using System;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line text description serializer class.
    /// </summary>
    public sealed class LineTextDescriptionSerializer : DescriptionSerializerJson<LineTextDescription>
    {
        /// <summary>
        /// Creates line text description serializer instance.
        /// </summary>
        /// <param name="factoryManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="factoryManager"/> is null.
        /// </exception>
        public LineTextDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(LineTextDescription target)
        {
            SerializeDataJson result = base.OnSerialize(target);

            result["text"] = target.Text;

            return result;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(LineTextDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // A missing text key reads as an empty string.
            target.Text = data.TryGet("text", string.Empty);
        }
    }
}
