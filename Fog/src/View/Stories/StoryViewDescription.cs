/*
 * Holds the scene references a story view needs: texts, buttons, an overlay and a list of cell
 * images. Build turns them into a StoryView component for an entity. The fields are set in the
 * Unity inspector, and the public setters let code replace them at runtime.
 */
using System.Collections.Generic;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Stories
{
    [System.Serializable]
    public sealed class StoryViewDescription : ComponentDescription
    {
        [SerializeField] private GameObject m_root;
        [SerializeField] private Text m_caption;
        [SerializeField] private Text m_description;
        [SerializeField] private Button m_play;
        [SerializeField] private Button m_left;
        [SerializeField] private Button m_right;
        [SerializeField] private GameObject m_overlay;
        /// <summary>
        /// Starts as an empty list rather than null, so callers can iterate Cells even when the
        /// inspector assigns no images.
        /// </summary>
        [SerializeField] private List<Image> m_cells = new List<Image>();

        public GameObject Root { get { return m_root; } set { m_root = value; } }
        public Text Caption { get { return m_caption; } set { m_caption = value; } }
        public Text Description { get { return m_description; } set { m_description = value; } }
        public Button Play { get { return m_play; } set { m_play = value; } }
        public Button Left { get { return m_left; } set { m_left = value; } }
        public Button Right { get { return m_right; } set { m_right = value; } }
        public GameObject Overlay { get { return m_overlay; } set { m_overlay = value; } }
        public List<Image> Cells { get { return m_cells; } set { m_cells = value; } }

        /// <summary>
        /// Each call creates a new StoryView and hands it this same description instance, not a
        /// copy.
        /// </summary>
        public override IComponent Build(IEntity entity)
        {
            return new StoryView(entity, this);
        }
    }
}
