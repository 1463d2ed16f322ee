/*
 * Treats an index into a list of named GameObjects as the state. Setting State hides the object at
 * the current index and then shows the object at the new one, with the index clamped to the list.
 * StateElementBase.Start assigns the stored index again, so that entry's object is shown at
 * startup. SetState finds the index by a linear search of the names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ALDERIX.State.GameObjects
{
    public sealed class StateGameObjectGroup : StateElementBase
    {
        [SerializeField] private List<StateGameObjectGroupData> m_states = new List<StateGameObjectGroupData>();
        
        public override int State
        {
            get { return base.State; }
            set
            {
                // Out-of-range input lands on the ends: with three entries, 5 becomes 2 and -1
                // becomes 0.
                int newStateIndex = Mathf.Clamp(value, 0, MaxState);
            
                // An empty list changes nothing (Clamp gives 0 for a negative value there).
                if (MaxState >= 0)
                {
                    // Because hiding comes before showing, setting the current index again leaves
                    // its object shown.
                    m_states[State].SetActive(false);
                    m_states[newStateIndex].SetActive(true);
                    
                    base.State = newStateIndex;
                }
            }
        }
        public override string StateName { get { return (m_states.Count > 0 ? m_states[State].Name : string.Empty); } }
        public override int MaxState { get { return (m_states.Count > 0 ? m_states.Count - 1 : -1); } }
        
        public List<StateGameObjectGroupData> States { get { return m_states; } }
        public StateGameObjectGroupData Current { get { return m_states[State]; } }
        
        public override void SetState(string stateName)
        {
            int stateIndex = GetStateIndex(stateName);
            
            // An unknown name gives -1 and is ignored, so the current object stays shown.
            if (stateIndex >= 0)
            {
                State = stateIndex;
            }
        }

        public override int GetStateIndex(string stateName)
        {
            for (int i = 0; i < m_states.Count; i++)
            {
                // The first entry with a matching name wins, so later entries with the same name
                // are never reached.
                if (m_states[i].Name == stateName) return i;
            }
            
            return -1;
        }

        public override void ApplyStateToTarget(int index)
        {
        }

        public override void TakeTargetToState(int index)
        {
        }
    }
    
    [Serializable]
    public sealed class StateGameObjectGroupData
    {
        [SerializeField] private string m_name;
        [SerializeField] private GameObject m_gameObject;
        
        public string Name { get { return m_name; } set { m_name = value; } }
        public GameObject GameObject { get { return m_gameObject; } set { m_gameObject = value; } }

        public void SetActive(bool state)
        {
            // An entry without a GameObject is skipped, so selecting it shows nothing.
            if (m_gameObject != null)
            {
                m_gameObject.SetActive(state);
            }
        }
    }
}
