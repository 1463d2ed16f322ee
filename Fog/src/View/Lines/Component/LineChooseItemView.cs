/*
 * One selectable answer in a choice line. On initialization it hooks its button, looks up the
 * item's text key in the choice model by its ItemId and shows the quest's text for that key. A
 * click records the choice, refreshes every answer's look through the parent view, and runs the
 * line on the current quest.
 */
using Fog.Model.Stories;
using ALDERIX.Core.Element;
using UnityEngine.Events;

namespace Fog.View.Lines.Component
{
    public sealed class LineChooseItemView : Element<LineChooseItemViewDescription>
    {
        public LineChooseItemView(ALDERIX.Core.Manager.IManager manager, LineChooseItemViewDescription description) : base(manager, description)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            Description.Component.Button.onClick.AddListener(OnButtonClick);

            Story story = Manager.Get<StoryManager>().Story;

            // ItemId is a key the parent view took from this same Items collection, so the lookup
            // matches an existing item.
            string id = Description.View.LineChoose.Description.Items[Description.ItemId].Text;

            Model.Texts.TextDescription description = story.Quest.Description.GetTextDescription(id);

            // If the quest has no text for the key, the label reads "Text is missing." instead.
            Description.Component.Text.text = description?.Text ?? "Text is missing.";
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            Description.Component.Button.onClick.RemoveListener(OnButtonClick);
        }

        private void OnButtonClick()
        {
            // The selection is stored before UpdateState so the refresh colors this item as chosen
            // and disables every button; the line executes last, after the display already shows
            // the choice.
            Description.View.LineChoose.SelectedItem = Description.ItemId;
            Description.View.UpdateState();

            Story story = Manager.Get<StoryManager>().Story;
            // The parent view's description points at the LineChooseComponent, which carries the
            // Line being shown.
            Model.Lines.Line line = Description.View.Description.View.Line;

            line.Execute(story.Quest);
        }
    }
}
