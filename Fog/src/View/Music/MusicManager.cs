/*
 * Plays a looping playlist of music clips through one AudioSource and exposes a static
 * TogglePause, which MusicPause calls. Awake records the instance and calls TogglePause, which
 * starts playback when the source is not already playing. Routine then checks every frame: when
 * the source has stopped, it plays the next clip and advances the index with wrap-around.
 */
using System.Collections;
using System.Collections.Generic;
using ALDERIX.Unity.Coroutine;
using ALDERIX.Unity.View;
using UnityEngine;

namespace Fog.View.Music
{
    public sealed class MusicManager : MonoBehaviour
    {
        [SerializeField]
        private AudioSource m_audioSource;
        
        [SerializeField]
        private List<AudioClip> m_clips = new List<AudioClip>();
        
        private int m_clip;
        private CoroutineWrapper m_wrapper;
        
        private static MusicManager m_instance;

        public AudioSource AudioSource
        {
            get { return m_audioSource; }
            set { m_audioSource = value; }
        }

        public List<AudioClip> Clips
        {
            get { return m_clips; }
            set { m_clips = value; }
        }

        private void Awake()
        {
            m_instance = this;

            m_wrapper = new CoroutineWrapper(this);

            TogglePause();
        }

        public static void TogglePause()
        {
            if (m_instance.m_audioSource.isPlaying)
            {
                // The routine is stopped before pausing because a paused source reports isPlaying
                // as false, and a running Routine would then start the next clip.
                m_instance.m_wrapper.Stop();
                m_instance.m_audioSource.Pause();
            }
            else
            {
                m_instance.m_audioSource.UnPause();
                m_instance.m_wrapper.Start(m_instance.Routine());
            }
        }

        private IEnumerator Routine()
        {
            while (true)
            {
                if (!m_audioSource.isPlaying)
                {
                    m_audioSource.clip = m_clips[m_clip];
                    m_audioSource.Play();

                    // With 3 clips, index 2 advances to Repeat(3, 3) = 0, so playback wraps back
                    // to the first clip.
                    m_clip = (int)Mathf.Repeat(m_clip + 1, m_clips.Count);
                }

                yield return null;
            }
        }
    }
}
