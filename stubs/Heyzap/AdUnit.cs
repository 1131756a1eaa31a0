// Stand-in for the ad network SDK: one kind of full-screen ad (fetched, shown, reported to its listener).
using System;
using UnityEngine;

namespace Heyzap
{
    /// <summary>
    /// A full-screen ad kind: Fetch makes an ad available ("available"); Show of an available ad
    /// reports "show", the kind's own states, then "hide", and uses the ad up; Show without one
    /// reports "failed". Each call prints one line, "[ads] &lt;kind&gt; ...".
    /// </summary>
    internal sealed class AdUnit
    {
        private const string TAG = "default";

        private readonly string m_kind;
        private readonly string[] m_playStates;
        private Action<string, string> m_listener;
        private bool m_available;

        internal AdUnit(string _kind, params string[] _playStates)
        {
            m_kind = _kind;
            m_playStates = _playStates;
        }

        internal static void Print(string _call)
        {
            Player.Out.WriteLine("[ads] " + _call);
        }

        internal bool IsAvailable()
        {
            Print(m_kind + " available: " + m_available);
            return m_available;
        }

        internal void Fetch()
        {
            Print(m_kind + " fetch");
            m_available = true;
            Report("available");
        }

        internal void Show()
        {
            Print(m_kind + " show");
            if (!m_available)
            {
                Report("failed");
                return;
            }
            m_available = false;
            Report("show");
            foreach (string l_state in m_playStates)
            {
                Report(l_state);
            }
            Report("hide");
        }

        internal void SetDisplayListener(Action<string, string> _listener)
        {
            Print(m_kind + " listener " + (_listener != null ? "set" : "removed"));
            m_listener = _listener;
        }

        private void Report(string _state)
        {
            if (m_listener != null)
            {
                m_listener(_state, TAG);
            }
        }
    }
}
