using System;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line next by point description serializer class.
    /// </summary>
    public sealed class LineNextByPointDescriptionSerializer : DescriptionSerializerJson<LineNextByPointDescription>
    {
        /// <summary>
        /// Creates line next by point description serializer instance.
        /// </summary>
        /// <param name="factoryManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="factoryManager"/> is null.
        /// </exception>
        public LineNextByPointDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(LineNextByPointDescription target)
        {
            // The base call writes the shared description fields first, so the line and comparer
            // keys are added to the same data object.
            SerializeDataJson result = base.OnSerialize(target);

            result["line"] = target.Line;
            // Comparers are written with their type tags so that each one can be rebuilt as its
            // own subclass on load.
            result["comparers"] = DescriptionSerializerJsonUtility.SerializeTyped(target.Comparers, "comparers", FactoryManager);

            return result;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(LineNextByPointDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // Clearing first makes a repeated load replace the comparers rather than append to
            // them.
            target.Comparers.Clear();

            // A missing line key yields an empty string, so this description then names no next
            // line.
            target.Line = data.TryGet("line", string.Empty);

            DescriptionSerializerJsonUtility.DeserializeTyped(target.Comparers, data.TryGetData("comparers"), FactoryManager);
        }
    }
}
