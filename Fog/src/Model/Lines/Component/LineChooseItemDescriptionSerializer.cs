/*
 * Converts a LineChooseItemDescription to and from JSON data. It adds the line, text and optional
 * remove_item keys on top of whatever the base serializer writes and reads.
 * LineComponentSerializerFactory registers it for this description type.
 */
using System;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Represents line choose item description serializer.
    /// </summary>
    public sealed class LineChooseItemDescriptionSerializer : DescriptionSerializerJson<LineChooseItemDescription>
    {
        /// <summary>
        /// Creates new instance of <see cref="LineChooseItemDescriptionSerializer"/>.
        /// </summary>
        /// <param name="factoryManager">The manager.</param>
        /// <exception cref="ArgumentNullException">Throws when required argument is null.</exception>
        public LineChooseItemDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(LineChooseItemDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["line"] = target.Line;
            data["text"] = target.Text;

            // An empty or null RemoveItem is left out of the output. On reading, the missing key
            // is read with String.Empty as its default, so a null value comes back empty after a
            // round trip.
            if (!String.IsNullOrEmpty(target.RemoveItem))
            {
                data["remove_item"] = target.RemoveItem;
            }

            return data;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(LineChooseItemDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            target.Line = data.TryGet("line", String.Empty);
            target.Text = data.TryGet("text", String.Empty);
            target.RemoveItem = data.TryGet("remove_item", String.Empty);
        }
    }
}
