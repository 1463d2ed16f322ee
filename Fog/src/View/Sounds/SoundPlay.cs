/*
 * Plays the sound named in the Inspector through SoundManager.PlaySound, without looping, each
 * time Play is called.
 */
using UnityEngine;

namespace Fog.View.Sounds
{
    public sealed class SoundPlay : MonoBehaviour
    {
        [SerializeField]
        private string m_sound;

        public string Sound
        {
            get { return m_sound; }
            set { m_sound = value; }
        }

        public void Play()
        {
            SoundManager.PlaySound(m_sound);
        }
    }
}
