/*
 * Builds and manages the answer list of a choice line. On initialization it takes the LineChoose
 * model from the line, instantiates one prefab per answer under the layout, wraps each in a
 * LineChooseItemView kept in Items by answer key, initializes them and applies the selection
 * state. UpdateState is shared with the answer views, which call it after a click;
 * uninitialization destroys every instantiated answer and empties Items.
 */
using System;
using System.Collections.Generic;
using Fog.Model.Lines;
using Fog.Model.Lines.Component;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Unity.View;
using UnityEngine;

namespace Fog.View.Lines.Component
{
    public sealed class LineChooseView : ALDERIX.Ecs.Component.Component<LineChooseViewDescription>
    {
        /// <summary>
        /// Keyed by answer key; it must be empty before initialization because Dictionary.Add
        /// throws on a key already present, and OnUninitialize clears it for that reason.
        /// </summary>
        public Dictionary<string, LineChooseItemView> Items { get; } = new Dictionary<string, LineChooseItemView>();

        public LineChooseView(IEntity entity, LineChooseViewDescription description) : base(entity, description)
        {
        }

        /// <summary>
        /// Set during initialization and cleared on uninitialization; UpdateState reads it, so it
        /// must run only while the view is initialized.
        /// </summary>
        public LineChoose LineChoose { get; private set; }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            Line line = Description.View.Line;

            LineChoose = line.Components.Get<LineChoose>();

            foreach (KeyValuePair<string, LineChooseItemDescription> item in LineChoose.Description.Items)
            {
                var description = new LineChooseItemViewDescription();

                description.ItemId = item.Key;
                description.View = this;
                // Each answer gets its own copy of the prefab, parented to the layout transform.
                description.Component = UnityEngine.Object.Instantiate(Description.Prefab, Description.Layout);

                Items.Add(item.Key, new LineChooseItemView(Manager, description));
            }

            // All answer views exist before any of them is initialized.
            foreach (KeyValuePair<string, LineChooseItemView> pair in Items)
            {
                pair.Value.Initialize();
            }

            UpdateState();
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            foreach (KeyValuePair<string, LineChooseItemView> pair in Items)
            {
                pair.Value.Uninitialize();

                // Destroys the instantiated prefab copy; the view objects are dropped when Items
                // is cleared below.
                UnityEngine.Object.Destroy(pair.Value.Description.Component.gameObject);
            }

            LineChoose = null;

            Items.Clear();
        }

        public void UpdateState()
        {
            foreach (KeyValuePair<string, LineChooseItemView> pair in Items)
            {
                LineChooseItemViewDescription item = pair.Value.Description;
                LineChooseView view = item.View;
                // Example: with answers "a" and "b" and SelectedItem "b", b gets ChosenColor and a
                // gets NormalColor, and both buttons are disabled because a selection exists; with
                // no selection all use NormalColor and stay clickable.
                Color color = item.ItemId == LineChoose.SelectedItem ? view.Description.ChosenColor : view.Description.NormalColor;

                item.Component.Button.interactable = string.IsNullOrEmpty(LineChoose.SelectedItem);
                item.Component.Text.color = color;
            }
        }
    }
}
