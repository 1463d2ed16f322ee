using System;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line points description serializer class.
    /// </summary>
    public sealed class LinePointsDescriptionSerializer : DescriptionSerializerJson<LinePointsDescription>
    {
        /// <summary>
        /// Creates line points description serializer instance.
        /// </summary>
        /// <param name="factoryManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="factoryManager"/> is null.
        /// </exception>
        public LinePointsDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(LinePointsDescription target)
        {
            SerializeDataJson result = base.OnSerialize(target);

            // Modifiers are stored with type tags so that points_modify and points_set entries can
            // be told apart on load.
            result["modifiers"] = DescriptionSerializerJsonUtility.SerializeTyped(target.Modifiers, "modifiers", FactoryManager);

            return result;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(LinePointsDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // Clearing first keeps a reload from merging old modifiers with new ones.
            target.Modifiers.Clear();

            DescriptionSerializerJsonUtility.DeserializeTyped(target.Modifiers, data.TryGetData("modifiers"), FactoryManager);
        }
    }
}
