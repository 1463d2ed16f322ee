using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace ALDERIX.State
{
    /// <summary>
    /// Holds an ordered list of presets for one target and switches the target between them by
    /// index or name.
    /// </summary>
    public abstract class StateElement<TTarget, TStateData> : StateElementBase where TStateData : StateData<TTarget>
    {
        [SerializeField] private TTarget m_target;
        [SerializeField] private List<TStateData> m_states = new List<TStateData>();

        public TTarget Target { get { return m_target; } set { m_target = value; } }
        public override int State
        {
            get { return base.State; }
            set
            {
                // Clamping maps out-of-range input onto the ends, so 7 with three states becomes 2
                // and -1 becomes 0. With no states MaxState is -1, and Clamp(value, 0, -1) returns
                // -1 for a value of 0 or more but 0 for a negative one.
                int newStateIndex = Mathf.Clamp(value, 0, MaxState);

                // Only reached when the list is empty; the guard stops the indexer below from
                // throwing.
                if (MaxState < 0) return;
                
                TStateData state = m_states[newStateIndex];

                // The preset is applied again even when the index is unchanged, so setting State
                // re-pushes the values onto the target; with no target only the index is stored.
                if (m_target != null)
                {
                    state.Apply(m_target);
                }

                base.State = newStateIndex;
            }
        }
        /// <summary>
        /// Assumes the stored index is within the list; shrinking the list below it makes this
        /// throw.
        /// </summary>
        public override string StateName { get { return (m_states.Count > 0 ? m_states[State].Name : string.Empty); } }
        public override int MaxState { get { return (m_states.Count > 0 ? m_states.Count - 1 : -1); } }
        public List<TStateData> States { get { return m_states; } }
        public TStateData Current { get { return m_states[State]; } }

        /// <summary>
        /// An unknown name is ignored and the current state is kept.
        /// </summary>
        public override void SetState(string stateName)
        {
            int stateIndex = GetStateIndex(stateName);

            if (stateIndex >= 0)
            {
                State = stateIndex;
            }
        }

        [CanBeNull]
        public TStateData GetState(string stateName)
        {
            int stateIndex = GetStateIndex(stateName);

            // Returns null for an unknown name because the data types are classes.
            return stateIndex >= 0 ? m_states[stateIndex] : default(TStateData);
        }

        public override int GetStateIndex(string stateName)
        {
            for (int i = 0; i < m_states.Count; i++)
            {
                // The first preset with a matching name wins when names are duplicated; comparison
                // is ordinal and case-sensitive.
                if (m_states[i].Name == stateName) return i;
            }
            
            return -1;
        }

        /// <summary>
        /// Applies without changing State or raising StateChanged; index is not clamped.
        /// </summary>
        public override void ApplyStateToTarget(int index)
        {
            if (m_target != null)
            {
                m_states[index].Apply(m_target);
            }
        }

        /// <summary>
        /// An unknown name gives index -1, which throws in the indexer.
        /// </summary>
        public void ApplyStateToTarget(string stateName, [NotNull] TTarget target)
        {
            int stateIndex = GetStateIndex(stateName);

            m_states[stateIndex].Apply(target);
        }

        public override void TakeTargetToState(int index)
        {
            if (m_target != null)
            {
                m_states[index].Take(m_target);
            }
        }

        public void TakeTargetToState(string stateName, [NotNull] TTarget target)
        {
            int stateIndex = GetStateIndex(stateName);

            m_states[stateIndex].Take(target);
        }
    }
}
