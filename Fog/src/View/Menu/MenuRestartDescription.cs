/*
 * Serializable references for the restart dialog: its root object, whose active state marks it as
 * open, and the Yes and No buttons. Build wraps them in a MenuRestart for the given entity.
 */
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.UI;

namespace Fog.View.Menu
{
    [System.Serializable]
    public sealed class MenuRestartDescription : ComponentDescription
    {
        [SerializeField]
        private GameObject m_root;

        [SerializeField]
        private Button m_yes;

        [SerializeField]
        private Button m_no;

        public GameObject Root 
        {
            get { return m_root; }
            set { m_root = value; }
        }

        public Button Yes
        {
            get { return m_yes; }
            set { m_yes = value; }
        }

        public Button No
        {
            get { return m_no; }
            set { m_no = value; }
        }
        
        public override IComponent Build(IEntity entity)
        {
            return new MenuRestart(entity, this);
        }
    }
}
