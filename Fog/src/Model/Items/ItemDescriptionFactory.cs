/*
 * Registers builders for ItemManagerDescription and ItemDescription, letting the description
 * factory create empty instances of both types before they are filled.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Items
{
    public sealed class ItemDescriptionFactory : DescriptionFactoryDescription
    {
        public ItemDescriptionFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            Add(new Builder<ItemManagerDescription>(() => new ItemManagerDescription()));
            Add(new Builder<ItemDescription>(() => new ItemDescription()));
        }
    }
}
