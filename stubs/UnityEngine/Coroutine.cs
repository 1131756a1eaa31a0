// Stand-in for the Unity engine: a running coroutine and the scheduler that resumes coroutines each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>What StartCoroutine returns; yielding it waits until that coroutine has finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        private static readonly List<Coroutine> s_running = new List<Coroutine>();

        private readonly MonoBehaviour m_owner;
        private readonly IEnumerator m_routine;
        private readonly string m_methodName;
        private bool m_done;
        private int m_stepFrame = -1;
        private double m_waitUntil = -1;
        private CustomYieldInstruction m_waitCustom;
        private Coroutine m_waitCoroutine;

        private Coroutine(MonoBehaviour _owner, IEnumerator _routine, string _methodName)
        {
            m_owner = _owner;
            m_routine = _routine;
            m_methodName = _methodName;
        }

        /// <summary>Starts a coroutine on an active behaviour and runs its first step at once.</summary>
        internal static Coroutine Start(MonoBehaviour _owner, IEnumerator _routine, string _methodName)
        {
            if (_owner.m_destroyed || !_owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + _owner.name + "' is inactive!");
                return null;
            }
            if (_routine == null)
            {
                Debug.LogError("Coroutine couldn't be started: the routine is null");
                return null;
            }
            Coroutine l_coroutine = new Coroutine(_owner, _routine, _methodName);
            s_running.Add(l_coroutine);
            l_coroutine.Step();
            return l_coroutine;
        }

        private void Step()
        {
            m_stepFrame = Time.frameCount;
            m_waitUntil = -1;
            m_waitCustom = null;
            m_waitCoroutine = null;
            bool l_more;
            try
            {
                l_more = m_routine.MoveNext();
            }
            catch (Exception l_exception)
            {
                Player.LogException(l_exception);
                l_more = false;
            }
            if (!l_more || m_done)
            {
                Finish();
                return;
            }
            object l_yielded = m_routine.Current;
            WaitForSeconds l_seconds = l_yielded as WaitForSeconds;
            CustomYieldInstruction l_custom = l_yielded as CustomYieldInstruction;
            if (l_seconds != null)
            {
                m_waitUntil = Time.s_time + l_seconds.m_seconds;
            }
            else if (l_custom != null)
            {
                m_waitCustom = l_custom.keepWaiting ? l_custom : null;
            }
            else if (l_yielded is Coroutine)
            {
                m_waitCoroutine = (Coroutine)l_yielded;
            }
            else if (l_yielded is IEnumerator)
            {
                m_waitCoroutine = Start(m_owner, (IEnumerator)l_yielded, null);
            }
        }

        private void Finish()
        {
            m_done = true;
            s_running.Remove(this);
        }

        private bool Ready()
        {
            if (m_waitUntil >= 0)
            {
                return Time.s_time + 1e-6 >= m_waitUntil;
            }
            if (m_waitCustom != null)
            {
                return !m_waitCustom.keepWaiting;
            }
            return m_waitCoroutine == null || m_waitCoroutine.m_done;
        }

        /// <summary>Resumes, in start order, every coroutine whose wait is over (once a frame, after Update).</summary>
        internal static void ResumeAll()
        {
            foreach (Coroutine l_coroutine in s_running.ToArray())
            {
                if (!l_coroutine.m_done && l_coroutine.m_stepFrame != Time.frameCount && l_coroutine.Ready())
                {
                    l_coroutine.Step();
                }
            }
        }

        /// <summary>Stops the coroutines of one behaviour (or of every behaviour of the object when null).</summary>
        internal static void StopAll(GameObject _gameObject, MonoBehaviour _owner)
        {
            foreach (Coroutine l_coroutine in s_running.ToArray())
            {
                if (!ReferenceEquals(_owner, null) ? ReferenceEquals(l_coroutine.m_owner, _owner) : ReferenceEquals(l_coroutine.m_owner.m_gameObject, _gameObject))
                {
                    l_coroutine.Finish();
                }
            }
        }

        internal static void Stop(MonoBehaviour _owner, IEnumerator _routine, string _methodName, Coroutine _coroutine)
        {
            foreach (Coroutine l_coroutine in s_running.ToArray())
            {
                if (ReferenceEquals(l_coroutine.m_owner, _owner)
                    && (ReferenceEquals(l_coroutine, _coroutine) || (_routine != null && l_coroutine.m_routine == _routine)
                        || (_methodName != null && l_coroutine.m_methodName == _methodName)))
                {
                    l_coroutine.Finish();
                }
            }
        }

        internal static void Clear()
        {
            s_running.Clear();
        }
    }
}
