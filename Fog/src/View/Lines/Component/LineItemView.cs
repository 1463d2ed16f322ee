/*
 * Shows an item icon on a text line when that line adds an item to the inventory. It reads the
 * line through the entity's LineTextComponent, resolves the added item's description in the item
 * manager, and, if the item has a sprite, reveals the icon area, sets the right padding and
 * switches the state group to the icon state.
 */
using Fog.Model.Items;
using Fog.Model.Lines;
using Fog.Model.Lines.Component;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Unity.View;
using UnityEngine;

namespace Fog.View.Lines.Component
{
    public sealed class LineItemView : ALDERIX.Ecs.Component.Component<LineItemViewDescription>
    {
        public LineItemView(IEntity entity, LineItemViewDescription description) : base(entity, description)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The casts require a ViewEntityDescription whose MonoBehaviour is a
            // LineTextComponent; otherwise initialization throws.
            var description = (ViewEntityDescription)Entity.GetDescription();
            var component = (LineTextComponent)description.MonoBehaviour;
            LineInventoryAdd lineInventory = component.Line.Components.TryGet<LineInventoryAdd>();
            ItemDescription item = lineInventory != null ? Manager.Get<ItemManager>().Items.TryGet(lineInventory.Description.Item) : null;

            // A line without an inventory add, an unknown item or an item without a sprite leaves
            // the view untouched.
            if (item != null && item.Sprite != null)
            {
                Description.Root.SetActive(true);
                Description.Layout.padding.right = 55;
                Description.Group.SetState(Description.GroupName);
                Description.Image.sprite = item.Sprite;
            }
        }
    }
}
