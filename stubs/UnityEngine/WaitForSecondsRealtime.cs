// Stand-in for the Unity engine: a coroutine wait in unscaled (real) time.
namespace UnityEngine
{
    /// <summary>Waits the given seconds of real time from when it is first polled; ignores Time.timeScale.</summary>
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float m_seconds;
        private double m_until = -1;

        public WaitForSecondsRealtime(float _time)
        {
            m_seconds = _time;
        }

        public override bool keepWaiting
        {
            get
            {
                if (m_until < 0)
                {
                    m_until = Time.s_unscaledTime + m_seconds;
                }
                if (Time.s_unscaledTime + 1e-6 >= m_until)
                {
                    m_until = -1;
                    return false;
                }
                return true;
            }
        }
    }
}
