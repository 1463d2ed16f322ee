/*
 * Unity behaviour on the answer prefab; it exposes the button and text that LineChooseItemView
 * wires up for each instantiated answer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Lines.Component
{
    public sealed class LineChooseItemViewComponent : MonoBehaviour
    {
        [SerializeField] private Button m_button;
        [SerializeField] private Text m_text;

        public LineChooseItemViewComponent()
        {
        }

        public Button Button
        {
            get { return m_button; }
            set { m_button = value; }
        }

        public Text Text
        {
            get { return m_text; }
            set { m_text = value; }
        }
    }
}
