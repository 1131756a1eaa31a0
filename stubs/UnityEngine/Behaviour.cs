// Stand-in for the Unity engine: a component that can be enabled and disabled.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A component that can be switched on and off; runs Awake/OnEnable/OnDisable as its state changes.</summary>
    public class Behaviour : Component
    {
        /// <summary>Behaviours that take part in the frame loop, in creation order.</summary>
        internal static readonly List<Behaviour> s_ticking = new List<Behaviour>();

        private bool m_enabled = true;
        [NonSerialized] internal bool m_awoken;
        [NonSerialized] internal bool m_live;
        [NonSerialized] internal bool m_started;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled != value)
                {
                    m_enabled = value;
                    if (!m_destroyed)
                    {
                        Sync();
                    }
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_enabled && !m_destroyed && m_gameObject.activeInHierarchy; }
        }

        internal override void Sync()
        {
            if (m_gameObject.activeInHierarchy && !m_awoken)
            {
                m_awoken = true;
                Messages.Send(this, "Awake");
            }
            bool l_live = !m_destroyed && m_enabled && m_gameObject.activeInHierarchy;
            if (l_live && !m_live)
            {
                m_live = true;
                Messages.Send(this, "OnEnable");
            }
            else if (!l_live)
            {
                Disable();
            }
        }

        /// <summary>Runs OnDisable if OnEnable ran last.</summary>
        internal void Disable()
        {
            if (m_live)
            {
                m_live = false;
                Messages.Send(this, "OnDisable");
            }
        }
    }
}
