/*
 * Preset holding one enabled flag. Apply writes the flag onto a Behaviour and Take copies the
 * Behaviour's current flag back, so a StateElement can switch the flag or record it.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;

namespace ALDERIX.State.Component
{
    [Serializable]
    public sealed class StateBehaviourData : StateBehaviourDataBase<Behaviour>
    {
    }
    
    /// <summary>
    /// Generic so the Graphic and Selectable presets reuse this flag and add their own fields.
    /// </summary>
    public abstract class StateBehaviourDataBase<TTarget> : StateData<TTarget> where TTarget : Behaviour
    {
        [SerializeField] private bool m_enable = true;
        
        public bool Enable { get { return m_enable; } set { m_enable = value; } }

        public override void Apply([NotNull] TTarget target)
        {
            target.enabled = m_enable;
        }

        public override void Take([NotNull] TTarget target)
        {
            m_enable = target.enabled;
        }
    }
}
