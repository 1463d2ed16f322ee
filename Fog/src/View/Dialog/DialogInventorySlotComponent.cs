/*
 * Holds the image that an inventory slot uses to show an item's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Dialog {
    public sealed class DialogInventorySlotComponent : MonoBehaviour {
        [SerializeField] private Image m_image;

        public Image Image {
            get => m_image;
            set => m_image = value;
        }
    }
}
