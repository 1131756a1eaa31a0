// Stand-in for the Unity engine: level loading; levels are built by code the start program registers.
namespace UnityEngine.SceneManagement
{
    /// <summary>Loads levels at the end of the frame: unloads the current level's objects, then builds the registered one.</summary>
    public static class SceneManager
    {
        private static int s_current;
        private static int s_pending = -1;

        public static void LoadScene(int _sceneBuildIndex)
        {
            if (Player.Level(_sceneBuildIndex) == null)
            {
                Debug.LogError("Scene with build index " + _sceneBuildIndex + " couldn't be loaded because it has not been registered");
                return;
            }
            s_pending = _sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene(s_current);
        }

        /// <summary>End of frame: destroys every root object not kept on load, then builds the pending level.</summary>
        internal static void RunPendingLoad()
        {
            if (s_pending < 0)
            {
                return;
            }
            int l_index = s_pending;
            s_pending = -1;
            foreach (GameObject l_root in GameObject.s_all.ToArray())
            {
                if (l_root.transform.parent == null && !l_root.m_keepOnLoad)
                {
                    l_root.DestroyTree();
                }
            }
            s_current = l_index;
            try
            {
                Player.Level(l_index)();
            }
            catch (System.Exception l_exception)
            {
                Player.LogException(l_exception);
            }
        }

        internal static void Reset()
        {
            s_current = 0;
            s_pending = -1;
        }
    }
}
