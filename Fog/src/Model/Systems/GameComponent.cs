/*
 * Owns one GameDefault instance as a Unity component. Awake creates it from the assigned JSON
 * TextAsset, Update and LateUpdate forward each frame to the game's engine, and quitting or
 * destroying the component uninitializes it. Game is null before Awake and after teardown, and the
 * frame callbacks skip forwarding then.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ALDERIX.Core.Description;
using ALDERIX.Core.Game;
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize;
using ALDERIX.Core.Serialize.Json;
using UnityEngine;

namespace Fog.Model.Systems
{
    [SuppressMessage("ReSharper", "StaticMemberInGenericType")]
    [SuppressMessage("ReSharper", "UnusedMember.Local")]
    public sealed class GameComponent : MonoBehaviour
    {
        [SerializeField]
        private TextAsset m_description;

        public TextAsset Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public GameDefault Game { get; private set; }

        private void Awake()
        {
            Initialize();
        }

        private void OnApplicationQuit()
        {
            // Quit routes into OnDestroy, and the null check there makes the later destroy
            // callback do nothing.
            OnDestroy();
        }

        private void OnDestroy()
        {
            if (Game != null)
            {
                Uninitialize();

                Game = null;
            }
        }

        private void Update()
        {
            Game?.Engine.Update();
        }

        private void LateUpdate()
        {
            Game?.Engine.LateUpdate();
        }

        public void Initialize()
        {
            if (Game != null)
            {
                // A second Initialize without Uninitialize in between is rejected.
                throw new InvalidOperationException("Game already initialized!");
            }

            Game = new GameDefault();

            Game.ManagerSerializer = new ManagerDescriptionSerializerJson(Game.FactoryManager);
            // The asset name becomes the data id and its text the JSON content, so m_description
            // must be assigned before Awake.
            Game.ManagerSerializeData = new SerializeDataJson(m_description.name, m_description.text);

            Game.Initialize();
        }

        public void Uninitialize()
        {
            // Requires an initialized game; calling it while Game is null throws.
            Game.Uninitialize();
            Game = null;
        }
    }
}
