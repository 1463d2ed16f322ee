// A plain stand-in for the Unity engine: audio sources play a clip for its length in game time.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Playing from Play until the clip's length has passed (a loop plays on); a pause stops the clock.</summary>
    public sealed class AudioSource : Behaviour
    {
        [NonSerialized] private bool m_played;
        [NonSerialized] private double m_start, m_pausedAt = -1;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float spatialBlend { get; set; }

        public bool isPlaying { get { return m_played && m_pausedAt < 0 && (loop || EngineLoop.Clock - m_start < clip.length); } }

        public void Play()
        {
            m_played = clip != null;
            m_start = EngineLoop.Clock;
            m_pausedAt = -1;
        }

        public void Pause()
        {
            if (isPlaying) m_pausedAt = EngineLoop.Clock;
        }

        public void UnPause()
        {
            if (m_pausedAt < 0) return;
            m_start += EngineLoop.Clock - m_pausedAt;
            m_pausedAt = -1;
        }
    }
}
