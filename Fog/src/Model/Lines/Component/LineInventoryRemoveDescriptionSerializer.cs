using System;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Represents line inventory remove description serializer.
    /// </summary>
    public sealed class LineInventoryRemoveDescriptionSerializer : DescriptionSerializerJson<LineInventoryRemoveDescription>
    {
        /// <summary>
        /// Creates new instance of <see cref="LineInventoryRemoveDescriptionSerializer"/>.
        /// </summary>
        /// <param name="factoryManager">The manager.</param>
        /// <exception cref="ArgumentNullException">Throws when required argument is null.</exception>
        public LineInventoryRemoveDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(LineInventoryRemoveDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            // The item key is always written, even when it is null or empty.
            data["item"] = target.Item;

            return data;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(LineInventoryRemoveDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // A missing "item" key reads back as an empty string.
            target.Item = data.TryGet("item", String.Empty);
        }
    }
}
