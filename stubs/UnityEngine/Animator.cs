// Stand-in for the Unity engine: a state machine driven by triggers (no animation is played).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A state machine driven by triggers. The host gives it states and transitions (AddState, AddTransition);
    /// a set trigger starts a transition out of the current state, which lasts its duration in scaled time.
    /// </summary>
    public class Animator : Behaviour
    {
        [Serializable]
        private class Transition
        {
            internal string m_from;
            internal string m_trigger;
            internal string m_to;
            internal float m_duration;
        }

        private List<string> m_states = new List<string>();
        private List<Transition> m_transitions = new List<Transition>();
        private List<string> m_triggers = new List<string>();
        private Dictionary<string, float> m_floats = new Dictionary<string, float>();
        private Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
        internal string m_current;
        private Transition m_active;
        private double m_transitionEnd;

        /// <summary>Host side: adds a state; the first one added is the default state.</summary>
        public void AddState(string _name)
        {
            m_states.Add(_name);
            if (m_current == null)
            {
                m_current = _name;
            }
        }

        /// <summary>Host side: a transition from a state (null: from any state) to another when the trigger is set.</summary>
        public void AddTransition(string _fromState, string _trigger, string _toState, float _duration = 0.25f)
        {
            m_transitions.Add(new Transition { m_from = _fromState, m_trigger = _trigger, m_to = _toState, m_duration = _duration });
        }

        public void SetTrigger(string _name)
        {
            if (!m_triggers.Contains(_name))
            {
                m_triggers.Add(_name);
            }
        }

        public void ResetTrigger(string _name)
        {
            m_triggers.Remove(_name);
        }

        public void SetFloat(string _name, float _value)
        {
            m_floats[_name] = _value;
        }

        public float GetFloat(string _name)
        {
            float l_value;
            return m_floats.TryGetValue(_name, out l_value) ? l_value : 0f;
        }

        public void SetBool(string _name, bool _value)
        {
            m_bools[_name] = _value;
        }

        public bool GetBool(string _name)
        {
            bool l_value;
            return m_bools.TryGetValue(_name, out l_value) && l_value;
        }

        public bool IsInTransition(int _layerIndex)
        {
            return m_active != null;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int _layerIndex)
        {
            return new AnimatorStateInfo(m_current);
        }

        /// <summary>One frame of the state machine: ends a finished transition, then starts one whose trigger is set.</summary>
        internal void Tick()
        {
            if (m_active != null && Time.s_time + 1e-6 >= m_transitionEnd)
            {
                m_current = m_active.m_to;
                m_active = null;
            }
            if (m_active != null)
            {
                return;
            }
            foreach (Transition l_transition in m_transitions)
            {
                if ((l_transition.m_from == null || l_transition.m_from == m_current) && m_triggers.Contains(l_transition.m_trigger))
                {
                    m_triggers.Remove(l_transition.m_trigger);
                    if (l_transition.m_duration <= 0f)
                    {
                        m_current = l_transition.m_to;
                    }
                    else
                    {
                        m_active = l_transition;
                        m_transitionEnd = Time.s_time + l_transition.m_duration;
                    }
                    return;
                }
            }
        }
    }
}
