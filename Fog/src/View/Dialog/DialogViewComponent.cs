/*
 * Holds, as serialized inspector fields, the settings of seven dialog parts, among them the point
 * counters and the status labels. When asked for its entity description it registers all seven
 * with a new ViewEntityDescription, and each of them later builds its own component for the dialog
 * entity.
 */
using ALDERIX.Unity.View;
using UnityEngine;

namespace Fog.View.Dialog
{
    public sealed class DialogViewComponent : ViewComponent
    {
        /// <summary>
        /// Each field is a serializable description set up in the inspector; the properties below
        /// only read and replace them.
        /// </summary>
        [SerializeField] private DialogMainDescription m_main;
        [SerializeField] private DialogBottomDescription m_bottom;
        [SerializeField] private DialogPointsDescription m_points;
        [SerializeField] private DialogStatusDescription m_status;
        [SerializeField] private DialogInventoryDescription m_inventory;
        [SerializeField] private DialogOverlayDescription m_overlay;
        [SerializeField] private DialogAdDescription m_ad;

        public DialogViewComponent()
        {
        }

        public DialogMainDescription Main
        {
            get { return m_main; }
            set { m_main = value; }
        }

        public DialogBottomDescription Bottom
        {
            get { return m_bottom; }
            set { m_bottom = value; }
        }

        public DialogPointsDescription Points
        {
            get { return m_points; }
            set { m_points = value; }
        }

        public DialogStatusDescription Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public DialogInventoryDescription Inventory
        {
            get { return m_inventory; }
            set { m_inventory = value; }
        }

        public DialogOverlayDescription Overlay
        {
            get { return m_overlay; }
            set { m_overlay = value; }
        }

        public DialogAdDescription Ad
        {
            get { return m_ad; }
            set { m_ad = value; }
        }

        /// <summary>
        /// Adds all seven descriptions in a fixed order; a part left out of this list is not built
        /// through this method, even when its field is set in the inspector.
        /// </summary>
        protected override ViewEntityDescription OnCreateDescription()
        {
            var description = new ViewEntityDescription();

            description.AddComponent(m_main);
            description.AddComponent(m_bottom);
            description.AddComponent(m_points);
            description.AddComponent(m_status);
            description.AddComponent(m_inventory);
            description.AddComponent(m_overlay);
            description.AddComponent(m_ad);

            return description;
        }
    }
}
