/*
 * At Start, fills a Text label with the localized string for its key and turns literal backslash-n
 * sequences into real line breaks.
 */
using Fog.Model.Language;
using Fog.Model.Texts;
using ALDERIX.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Texts
{
    public sealed class TextComponent : MonoBehaviour
    {
        [SerializeField] private Text m_text;
        [SerializeField] private string m_key;

        public Text Text { get { return m_text; } set { m_text = value; } }
        public string Key { get { return m_key; } set { m_key = value; } }

        private void Start()
        {
            TextDescription text = ManagerInstance.Instance.Get<LanguageManager>().Texts.TryGet(m_key);

            // When TryGet returns null for an unknown key, the label's text becomes null instead
            // of throwing.
            m_text.text = text?.Text.Replace("\\n", "\n");
        }
    }
}
