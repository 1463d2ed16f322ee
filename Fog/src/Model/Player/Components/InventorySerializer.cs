/*
 * Converts an Inventory component's item names to and from JSON data tagged "inventory".
 */
using System;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// Inventory serializer class.
    /// </summary>
    public sealed class InventorySerializer : Serializer<Inventory, SerializeDataJson>
    {
        /// <summary>
        /// Creates inventory serializer instance.
        /// </summary>
        /// <param name="factoryManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="factoryManager"/> is null.
        /// </exception>
        public InventorySerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        /// <inheritdoc />
        protected override SerializeDataJson OnSerialize(Inventory target)
        {
            var result = new SerializeDataJson("inventory");

            // An empty inventory writes no items key at all, keeping the saved data minimal.
            if (target.Items.Count > 0)
            {
                result["items"] = target.Items.AsList();
            }

            return result;
        }

        /// <inheritdoc />
        protected override void OnDeserialize(Inventory target, SerializeDataJson data)
        {
            // Cleared first so loaded data replaces the current items instead of appending to
            // them.
            target.Items.Clear();

            foreach (object value in data.TryGetList("items"))
            {
                string item = SerializeUtility.TryConvert(value, string.Empty);

                // Values that fail to convert fall back to an empty string and are skipped, so no
                // empty names are stored; unlike Inventory.Add, duplicates are not filtered here.
                if (!string.IsNullOrEmpty(item))
                {
                    target.Items.Add(item);
                }
            }
        }
    }
}
