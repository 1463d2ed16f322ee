/*
 * Plays named sound effects from a pool of AudioSource children, reached through static methods on
 * the instance set in Awake. Awake adds m_sourcesCount new sources to any listed in the Inspector.
 * Play looks up a name in m_clips, takes a free source from GetAudioSource and starts it. SetPause
 * pauses or resumes every source holding the matching clip.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace Fog.View.Sounds
{
    public sealed class SoundManager : MonoBehaviour
    {
        private static SoundManager m_instance;

        [SerializeField]
        private List<SoundClip> m_clips = new List<SoundClip>();
        
        [SerializeField]
        private List<AudioSource> m_sources = new List<AudioSource>();
        
        [SerializeField]
        private int m_sourcesCount = 10;

        public List<SoundClip> Clips 
        {
            get { return m_clips; }
            set { m_clips = value; }
        }

        public List<AudioSource> Sources
        {
            get { return m_sources; }
            set { m_sources = value; }
        }

        private void Awake()
        {
            m_instance = this;

            // With the default of 10, Awake appends 10 sources on top of whatever m_sources
            // already lists.
            for (var i = 0; i < m_sourcesCount; i++)
            {
                CreateAudioSource();
            }
        }

        public static void PlaySound(string soundName, bool loop = false)
        {
            m_instance.Play(soundName, loop);
        }
        
        public static void SetPause(string soundName, bool state)
        {
            // Sources are matched by the AudioClip's own name, not by the lookup name, so every
            // source currently holding that clip is affected.
            string name = m_instance.GetClipName(soundName);
            
            for (var i = 0; i < m_instance.Sources.Count; i++)
            {
                AudioSource source = m_instance.Sources[i];

                if (source.clip != null && source.clip.name == name)
                {
                    if (state)
                    {
                        source.Pause();
                    }
                    else
                    {
                        source.UnPause();
                    }                    
                }
            }
        }
        
        public void Play(string soundName, bool loop)
        {
            // The loop does not stop at the first match, so each SoundClip sharing the name plays
            // on its own source; an unknown name plays nothing.
            for (var i = 0; i < m_clips.Count; i++)
            {
                SoundClip clip = m_clips[i];

                if (clip.Name == soundName)
                {
                    AudioSource source = GetAudioSource();

                    source.clip = clip.Clip;
                    source.loop = loop;
                    source.Play();
                }
            }
        }

        [CanBeNull]
        public string GetClipName(string soundName)
        {
            for (var i = 0; i < m_clips.Count; i++)
            {
                SoundClip clip = m_clips[i];

                if (clip.Name == soundName)
                {
                    return clip.Clip.name;
                }
            }

            return null;
        }
        
        public AudioSource GetAudioSource()
        {
            for (var i = 0; i < m_sources.Count; i++)
            {
                AudioSource source = m_sources[i];
                
                // A looping source is never handed out, so a looping sound paused by SetPause
                // keeps its source even though isPlaying is false.
                if (!source.isPlaying && !source.loop)
                {
                    return source;
                }
            }

            // When every source is busy, the pool grows by one new source.
            return CreateAudioSource();
        }

        private AudioSource CreateAudioSource()
        {
            var obj = new GameObject("AudioSource");
            
            AudioSource source = obj.AddComponent<AudioSource>();
            
            obj.transform.parent = transform;
            // A spatialBlend of 0 makes the source fully 2D, so its volume does not depend on
            // where the listener is.
            source.spatialBlend = 0;
            m_sources.Add(source);
            
            return source;
        }
    }
}
