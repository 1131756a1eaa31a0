using UnityEngine;

namespace GameLibrary.Core.Utils
{
    /// <summary>
    /// A MonoBehaviour of which one live instance exists. The first instance to wake up becomes
    /// Instance; later ones destroy themselves. IsInstanceValid is false before the instance
    /// exists and after it is destroyed.
    /// </summary>
    public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T>
    {
        private static T s_instance;

        public static T Instance
        {
            get
            {
                return IsInstanceValid ? s_instance : null;
            }
        }

        public static bool IsInstanceValid
        {
            get
            {
                return s_instance != null;
            }
        }

        protected virtual void Awake()
        {
            if (s_instance != null && s_instance != this)
            {
                Destroy(gameObject);
                return;
            }
            s_instance = (T)this;
        }

        protected virtual void OnDestroy()
        {
            if (s_instance == this)
            {
                s_instance = null;
            }
        }
    }
}
