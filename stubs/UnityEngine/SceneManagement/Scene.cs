// Stand-in for the Unity engine: a loaded level.
namespace UnityEngine.SceneManagement
{
    /// <summary>A loaded level, known by its build index.</summary>
    public struct Scene
    {
        private readonly int m_buildIndex;

        internal Scene(int _buildIndex)
        {
            m_buildIndex = _buildIndex;
        }

        public int buildIndex
        {
            get { return m_buildIndex; }
        }
    }
}
