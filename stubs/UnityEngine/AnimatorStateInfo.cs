// Stand-in for the Unity engine: what an Animator reports about its current state.
namespace UnityEngine
{
    /// <summary>The state an Animator reports (during a transition, the source state).</summary>
    public struct AnimatorStateInfo
    {
        private readonly string m_name;

        internal AnimatorStateInfo(string _name)
        {
            m_name = _name;
        }

        public bool IsName(string _name)
        {
            return m_name != null && m_name == _name;
        }
    }
}
