/*
 * Holds the Inspector-set references that MenuInfo reads: a state group, a root object, a text,
 * and the back and bottom buttons. The public properties expose the serialized private fields.
 * Build turns this description into a MenuInfo bound to the given entity, which then reads these
 * references through its Description.
 */
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;
using ALDERIX.State.GameObjects;

namespace Fog.View.Menu
{
    [System.Serializable]
    public sealed class MenuInfoDescription : ComponentDescription
    {
        [SerializeField]
        private StateGameObjectGroup m_group;
        
        [SerializeField]
        private GameObject m_root;

        [SerializeField]
        private Text m_text;

        [SerializeField]
        private Button m_back;
        
        [SerializeField]
        private Button m_bottomButton;

        public StateGameObjectGroup Group
        {
            get { return m_group; }
            set { m_group = value; }
        }
        
        public GameObject Root
        {
            get { return m_root; }
            set { m_root = value; }
        }

        public Text Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public Button Back
        {
            get { return m_back; }
            set { m_back = value; }
        }
        
        public Button BottomButton
        {
            get { return m_bottomButton; }
            set { m_bottomButton = value; }
        }

        /// <summary>
        /// Each call creates a new MenuInfo that shares this same description object.
        /// </summary>
        public override IComponent Build(IEntity entity)
        {
            return new MenuInfo(entity, this);
        }
    }
}
