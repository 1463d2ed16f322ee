/*
 * Drives several state elements with one shared index. Setting State clamps the value to the
 * largest MaxState among the children and passes it to each child, which clamps it again to its
 * own range. Switching by name and the apply and take calls are forwarded to every child.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ALDERIX.State
{
    public class StateGroup : StateElementBase
    {
        [SerializeField] private List<StateElementBase> m_states = new List<StateElementBase>();
        
        public override int State
        {
            get { return base.State; }
            set
            {
                // Example: children with MaxState 2 and 4 give a range of 0..4. Setting 3 passes 3
                // to both children, and the first one settles on 2.
                int newStateIndex = Mathf.Clamp(value, 0, MaxState);
            
                // An unchanged index is skipped, so the Start call that reassigns the stored index
                // forwards nothing. The children set themselves up in their own Start.
                if (newStateIndex >= 0 && State != newStateIndex)
                {
                    for (int i = 0; i < m_states.Count; i++)
                    {
                        m_states[i].State = newStateIndex;
                    }
                    
                    base.State = newStateIndex;
                }
            }
        }
        /// <summary>
        /// The name is read from the first child only.
        /// </summary>
        public override string StateName { get { return (m_states.Count > 0 ? m_states[0].StateName : string.Empty); } }
        public override int MaxState { get { return GetMaxState(); } }

        public List<StateElementBase> States { get { return m_states; } }

        public override void SetState(string stateName)
        {
            // Each child resolves the name itself and ignores it if it is missing. The group's own
            // index is not updated.
            for (int i = 0; i < m_states.Count; i++)
            {
                m_states[i].SetState(stateName);
            }
        }

        public override int GetStateIndex(string stateName)
        {
            return -1;
        }
        
        public override void ApplyStateToTarget(int index)
        {
            for (int i = 0; i < m_states.Count; i++)
            {
                m_states[i].ApplyStateToTarget(index);
            }
        }

        public override void TakeTargetToState(int index)
        {
            for (int i = 0; i < m_states.Count; i++)
            {
                m_states[i].TakeTargetToState(index);
            }
        }
        
        /// <summary>
        /// Null entries are skipped, and an empty or all-null list gives -1.
        /// </summary>
        private int GetMaxState()
        {
            int maxState = -1;
            
            for (int i = 0; i < m_states.Count; i++)
            {
                StateElementBase state = m_states[i];

                if (state != null)
                {
                    int stateMax = state.MaxState;
                    
                    if (stateMax > maxState)
                    {
                        maxState = stateMax;
                    }
                }
            }

            return maxState;
        }
    }
}
