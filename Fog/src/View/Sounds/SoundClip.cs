/*
 * Pairs a lookup name with an AudioClip. SoundManager plays or pauses clips by matching this Name
 * against the requested sound name.
 */
using UnityEngine;

namespace Fog.View.Sounds
{
    [System.Serializable]
    public sealed class SoundClip
    {
        [SerializeField]
        private string m_name;
        
        [SerializeField]
        private AudioClip m_clip;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public AudioClip Clip
        {
            get { return m_clip; }
            set { m_clip = value; }
        }
    }
}
