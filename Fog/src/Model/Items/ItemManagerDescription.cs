/*
 * Settings for ItemManager under the type name item_manager; Items holds the Resources path of the
 * JSON file that the manager deserializes into its item dictionary.
 */
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize;
using Fog.Model.Paths;

namespace Fog.Model.Items
{
    [SerializeType("item_manager")]
    public sealed class ItemManagerDescription : ManagerElementDescription
    {
        public PathDescription Items { get; } = new PathDescription();

        public ItemManagerDescription() : base(typeof(ItemManager))
        {
        }

        public override IManagerElement Build(IManager manager)
        {
            return new ItemManager(manager, this);
        }
    }
}
