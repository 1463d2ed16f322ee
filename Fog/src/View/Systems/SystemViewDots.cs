/*
 * Cycles a Text label through the configured strings. The label changes once per second, and after
 * the last string it wraps back to the first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Systems
{
    public sealed class SystemViewDots : MonoBehaviour
    {
        [SerializeField] private Text m_text;
        [SerializeField] private List<string> m_dots = new List<string>();

        /// <summary>
        /// Created once and reused on every iteration instead of allocating a new wait object each
        /// second.
        /// </summary>
        private readonly WaitForSeconds m_wait = new WaitForSeconds(1F);

        public Text Text { get { return m_text; } set { m_text = value; } }
        public List<string> Dots { get { return m_dots; } set { m_dots = value; } }

        private void Start()
        {
            // With an empty list the routine never starts, so it never indexes into no elements.
            if (m_dots.Count > 0)
            {
                StartCoroutine(Routine());
            }
        }

        private IEnumerator Routine()
        {
            int index = 0;

            while (true)
            {
                yield return m_wait;

                m_text.text = m_dots[index++];

                // Example: with three strings, index becomes 1, 2 and then 3 after the writes; 3
                // resets it to 0, so the next write shows the first string again.
                if (index > m_dots.Count - 1)
                {
                    index = 0;
                }
            }
        }
    }
}
