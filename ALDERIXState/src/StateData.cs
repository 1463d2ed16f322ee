/*
 * Named value preset: Apply pushes its values onto a target, Take copies the target's values in,
 * and StateElement matches presets by Name.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace ALDERIX.State
{
    public abstract class StateData<TTarget>
    {
        [SerializeField] private string m_name;
        
        public string Name { get { return m_name; } set { m_name = value; } }

        public abstract void Apply([NotNull]TTarget target);

        public abstract void Take([NotNull]TTarget target);
    }
}
