/*
 * Each Pause call flips music playback through MusicManager.TogglePause.
 */
using UnityEngine;

namespace Fog.View.Music
{
    public sealed class MusicPause : MonoBehaviour
    {
        public void Pause()
        {
            MusicManager.TogglePause();
        }
    }
}
