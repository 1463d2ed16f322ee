/*
 * Tests whether an entity's Inventory holds an item equal to Item. Line names the line that
 * LineNextByItem moves to on a match.
 */
using System.Collections.Generic;
using ALDERIX.Core.Description;
using ALDERIX.Ecs.Comparer;
using ALDERIX.Ecs.Entity;
using Fog.Model.Player.Components;

namespace Fog.Model.Lines.Component
{
    public sealed class LineNextByItemComparerDescription : DescriptionBase, IComparer
    {
        public string Line { get; set; }
        public string Item { get; set; }

        public bool Compare(IEntity entity)
        {
            Inventory inventory = entity.Components.Get<Inventory>();

            // Scans the list in order with ordinal string equality and returns at the first match,
            // so an empty inventory yields false.
            for (int i = 0; i < inventory.Items.Count; i++)
            {
                string item = inventory.Items[i];

                if (item == Item)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
