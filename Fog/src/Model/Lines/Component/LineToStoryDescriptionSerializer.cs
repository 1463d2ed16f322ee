using System;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line to story description serializer class.
    /// </summary>
    public sealed class LineToStoryDescriptionSerializer : DescriptionSerializerJson<LineToStoryDescription>
    {
        /// <summary>
        /// Creates line to story description serializer instance.
        /// </summary>
        /// <param name="factoryManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="factoryManager"/> is null.
        /// </exception>
        public LineToStoryDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(LineToStoryDescription target)
        {
            SerializeDataJson result = base.OnSerialize(target);

            result["story"] = target.Story;

            return result;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(LineToStoryDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // A missing story key reads as an empty string.
            target.Story = data.TryGet("story", string.Empty);
        }
    }
}
