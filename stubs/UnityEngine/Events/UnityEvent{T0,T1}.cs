// Stand-in for the Unity engine: an event with two arguments.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>An event with two arguments; Invoke calls the listeners in order over a snapshot, so a listener may remove itself.</summary>
    [Serializable]
    public class UnityEvent<T0, T1>
    {
        private List<UnityAction<T0, T1>> m_calls = new List<UnityAction<T0, T1>>();

        public UnityEvent()
        {
        }

        public void AddListener(UnityAction<T0, T1> _call)
        {
            m_calls.Add(_call);
        }

        /// <summary>Removes the first listener equal to the call (same method on the same target).</summary>
        public void RemoveListener(UnityAction<T0, T1> _call)
        {
            m_calls.Remove(_call);
        }

        public void RemoveAllListeners()
        {
            m_calls.Clear();
        }

        public void Invoke(T0 _arg0, T1 _arg1)
        {
            foreach (UnityAction<T0, T1> l_call in m_calls.ToArray())
            {
                l_call(_arg0, _arg1);
            }
        }
    }
}
