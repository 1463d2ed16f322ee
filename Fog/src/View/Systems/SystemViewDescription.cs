/*
 * Serializable settings for SystemView: the fade group it drives, the label it fills with loading
 * text and the UI scene path it loads. Build creates the SystemView bound to this description.
 */
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.UI.Component;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Systems
{
    [System.Serializable]
    public sealed class SystemViewDescription : ComponentDescription
    {
        [SerializeField] private UIFadeGroup m_fadeGroup;
        [SerializeField] private Text m_loading;
        /// <summary>
        /// Default path used unless the inspector overrides it; SystemView passes it to the scene
        /// manager as the scene to load.
        /// </summary>
        [SerializeField] private string m_uiScenePath = "Scenes/ui";

        public UIFadeGroup FadeGroup { get { return m_fadeGroup; } set { m_fadeGroup = value; } }
        public string UIScenePath { get { return m_uiScenePath; } set { m_uiScenePath = value; } }
        public Text Loading { get { return m_loading; } set { m_loading = value; } }

        public override IComponent Build(IEntity entity)
        {
            return new SystemView(entity, this);
        }
    }
}
