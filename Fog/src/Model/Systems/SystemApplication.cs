/*
 * Relays Unity's application focus and pause callbacks to static events, so listeners need no
 * reference to the component. Each instance in a scene raises them, so two instances double every
 * notification.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;

namespace Fog.Model.Systems
{
    [SuppressMessage("ReSharper", "UnusedMember.Local")]
    public sealed class SystemApplication : MonoBehaviour
    {
        public static event Action<bool> Focused;
        /// <summary>
        /// Receives true when the app pauses and false when it resumes, as Unity passes
        /// pauseStatus.
        /// </summary>
        public static event Action<bool> Paused; // AKA Mobile app stopped or run in background.

        private void OnApplicationFocus(bool hasFocus)
        {
            Focused?.Invoke(hasFocus);
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            Paused?.Invoke(pauseStatus);
        }
    }
}
