using System;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Player.Components
{
    /// <summary>
    /// Player components description entity factory class.
    /// </summary>
    public sealed class PlayerComponentsDescriptionFactory : DescriptionFactoryDescription
    {
        /// <summary>
        /// Creates player components factory instance.
        /// </summary>
        /// <param name="serializeManager">The manager instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="serializeManager"/> is null.
        /// </exception>
        public PlayerComponentsDescriptionFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            // These builders create the component descriptions when their type tags appear in
            // data.
            Add<PointsDescription>(new Builder<PointsDescription>(() => new PointsDescription()));
            // Inventory has no description fields of its own, so a new description is enough.
            Add<InventoryDescription>(new Builder<InventoryDescription>(() => new InventoryDescription()));
        }
    }
}
