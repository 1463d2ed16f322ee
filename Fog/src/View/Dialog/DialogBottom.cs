/*
 * Opens the menu when the bottom bar's menu button is clicked; the click listener is added on
 * initialize and removed on uninitialize.
 */
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.View.Dialog {
    public sealed class DialogBottom : Component<DialogBottomDescription> {
        public DialogBottom(IEntity entity, DialogBottomDescription description) : base(entity, description) {
        }

        protected override void OnInitialize() {
            base.OnInitialize();

            Description.Menu.onClick.AddListener(OnMenuButtonClick);
        }

        protected override void OnUninitialize() {
            base.OnUninitialize();

            Description.Menu.onClick.RemoveListener(OnMenuButtonClick);
        }

        /// <summary>
        /// This only activates the menu root; nothing in this component closes it again.
        /// </summary>
        private void OnMenuButtonClick() {
            Description.MenuRoot.SetActive(true);
        }
    }
}
