using System;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Paths
{
    /// <summary>
    /// Path description serializer class.
    /// </summary>
    public sealed class PathDescriptionSerializer : DescriptionSerializerJson<PathDescription>
    {
        /// <summary>
        /// Creates path description serializer instance.
        /// </summary>
        /// <param name="factoryManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="factoryManager"/> is null.
        /// </exception>
        public PathDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <summary>
        /// Only the path string is added to the base description data.
        /// </summary>
        protected override SerializeDataJson OnSerialize(PathDescription target)
        {
            SerializeDataJson result = base.OnSerialize(target);

            result["path"] = target.Path;

            return result;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(PathDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // A missing path reads as an empty string.
            target.Path = data.TryGet("path", string.Empty);
        }
    }
}
