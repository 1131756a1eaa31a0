// Stand-in for the Unity engine: an event without arguments.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>An event without arguments; Invoke calls the listeners in order over a snapshot, so a listener may remove itself.</summary>
    [Serializable]
    public class UnityEvent
    {
        private List<UnityAction> m_calls = new List<UnityAction>();

        public UnityEvent()
        {
        }

        public void AddListener(UnityAction _call)
        {
            m_calls.Add(_call);
        }

        /// <summary>Removes the first listener equal to the call (same method on the same target).</summary>
        public void RemoveListener(UnityAction _call)
        {
            m_calls.Remove(_call);
        }

        public void RemoveAllListeners()
        {
            m_calls.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction l_call in m_calls.ToArray())
            {
                l_call();
            }
        }
    }
}
