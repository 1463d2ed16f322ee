/*
 * Line component for a choice. SelectedItem names the chosen entry in the description's Items.
 * Execute applies that choice to a quest: if the entry's RemoveItem is set, it removes that item
 * from the player's inventory, then it moves the quest to the entry's Line.
 */
using System.Collections.Generic;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using Fog.Model.Player;
using Fog.Model.Player.Components;
using Fog.Model.Quests;

namespace Fog.Model.Lines.Component
{
    public sealed class LineChoose : Component<LineChooseDescription>, ILineComponent
    {
        private string m_selectedItem;

        public LineChoose(IEntity entity, LineChooseDescription description) : base(entity, description)
        {
            SelectedItem = description.SelectedItem;
        }

        public string SelectedItem
        {
            get { return m_selectedItem; }
            // The setter writes through to the description, so the choice is kept when the
            // description is serialized.
            set
            {
                m_selectedItem = value;
                
                Description.SelectedItem = value;
            }
        }

        public void Execute(Quest quest)
        {
            var itemDescription = Description.Items[SelectedItem];
            if (string.IsNullOrEmpty(itemDescription.RemoveItem) == false)
            {
                var inventory = Manager.Get<PlayerManager>().Player.Components.Get<Inventory>();
                inventory.Remove(itemDescription.RemoveItem);
            }
            quest.Next(Description.Items[SelectedItem].Line);
        }
    }
}
