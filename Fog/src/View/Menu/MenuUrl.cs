/*
 * Stores a URL set in the Inspector and passes it to Application.OpenURL when OpenUrl is called.
 */
using UnityEngine;

namespace Fog.View.Menu
{
    public sealed class MenuUrl : MonoBehaviour
    {
        [SerializeField]
        private string m_url;

        public string Url
        {
            get { return m_url; }
            set { m_url = value; }
        }

        public void OpenUrl()
        {
            Application.OpenURL(m_url);
        }
    }
}
