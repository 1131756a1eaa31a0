// Stand-in for the Unity engine: a coroutine wait in scaled game time.
namespace UnityEngine
{
    /// <summary>Yielded from a coroutine: resumes after the given seconds of scaled time; reusable.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float _seconds)
        {
            m_seconds = _seconds;
        }
    }
}
