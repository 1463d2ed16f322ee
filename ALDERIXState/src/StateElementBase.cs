/*
 * Common base for state switchers. It stores a serialized index and raises StateChanged each time
 * State is set. Start assigns the stored index back through State, so each subclass setter runs at
 * startup with the saved index.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace ALDERIX.State
{
    public delegate void StateElementHandler([NotNull]StateElementBase element);
    
    public abstract class StateElementBase : MonoBehaviour
    {
        [SerializeField] private int m_state;
        
        public abstract string StateName { get; }
        public abstract int MaxState { get; }

        public event StateElementHandler StateChanged;
        /// <summary>
        /// The base setter notifies even when the value is unchanged. Every subclass shown here
        /// clamps the value before calling it.
        /// </summary>
        public virtual int State { get { return m_state; } set { m_state = value; StateChanged?.Invoke(this); } }

        protected virtual void Start()
        {
            State = m_state;
        }

        public abstract void SetState(string stateName);
        public abstract int GetStateIndex(string stateName);
        public abstract void ApplyStateToTarget(int index);
        public abstract void TakeTargetToState(int index);
    }
}
