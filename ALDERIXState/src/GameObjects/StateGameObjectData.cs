/*
 * Preset of a GameObject's active flag, tag and layer. Apply writes all three onto the target and
 * Take reads them back.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;

namespace ALDERIX.State.GameObjects
{
    [Serializable]
    public sealed class StateGameObjectData : StateData<GameObject>
    {
        [SerializeField] private bool m_active = true;
        [SerializeField] private string m_tag;
        /// <summary>
        /// Stored as the raw layer index that GameObject.layer takes.
        /// </summary>
        [SerializeField] private int m_layer;

        public bool Active { get { return m_active; } set { m_active = value; } }
        public string Tag { get { return m_tag; } set { m_tag = value; } }
        public int Layer { get { return m_layer; } set { m_layer = value; } }
        
        public override void Apply([NotNull] GameObject target)
        {
            target.SetActive(m_active);
            target.tag = m_tag;
            target.layer = m_layer;
        }

        public override void Take([NotNull] GameObject target)
        {
            // activeSelf is the object's own flag, so an object under an inactive parent still
            // records true.
            m_active = target.activeSelf;
            m_tag = target.tag;
            m_layer = target.layer;
        }
    }
}
