using UnityEngine;

namespace ALDERIX.UI.Component
{
    /// <summary>
    /// A covering group whose Alpha moves to 1 (fade in, over FadeinLength seconds) or 0 (fade out,
    /// over FadeoutLength). Its GameObject is active while fading in or visible and turns inactive
    /// once fully faded out.
    /// </summary>
    public sealed class UIFadeGroup : MonoBehaviour
    {
        [SerializeField] private float m_fadeinLength = 0.3f;
        [SerializeField] private float m_fadeoutLength = 0.3f;

        private bool m_visible = true;

        public float FadeinLength { get { return m_fadeinLength; } set { m_fadeinLength = value; } }
        public float FadeoutLength { get { return m_fadeoutLength; } set { m_fadeoutLength = value; } }
        public float Alpha { get; private set; } = 1f;

        public void Fadein()
        {
            Fade(true, false);
        }

        public void Fadeout()
        {
            Fade(false, false);
        }

        public void Fade(bool visible, bool immediately)
        {
            m_visible = visible;

            if (immediately)
            {
                Alpha = visible ? 1f : 0f;
            }

            gameObject.SetActive(visible || Alpha > 0f);
        }

        private void Update()
        {
            float length = m_visible ? m_fadeinLength : m_fadeoutLength;

            Alpha = Mathf.MoveTowards(Alpha, m_visible ? 1f : 0f, length > 0f ? Time.deltaTime / length : 1f);

            if (!m_visible && Alpha <= 0f)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
