using System;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line to quests description serializer class.
    /// </summary>
    public sealed class LineToQuestsDescriptionSerializer : DescriptionSerializerJson<LineToQuestsDescription>
    {
        /// <summary>
        /// Creates line to quests description serializer instance.
        /// </summary>
        /// <param name="factoryManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="factoryManager"/> is null.
        /// </exception>
        public LineToQuestsDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(LineToQuestsDescription target)
        {
            SerializeDataJson result = base.OnSerialize(target);

            result["delay"] = target.Delay;

            return result;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(LineToQuestsDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // A missing delay defaults to one second, so Execute is blocked for a second unless
            // the data sets delay to 0.
            target.Delay = data.TryGet("delay", 1f);
        }
    }
}
