// Stand-in for the Unity engine: the base of game scripts, with coroutines.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The base of game scripts; the engine calls its messages (Awake, Update...) by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        public MonoBehaviour()
        {
        }

        public Coroutine StartCoroutine(IEnumerator _routine)
        {
            return Coroutine.Start(this, _routine, null);
        }

        public Coroutine StartCoroutine(string _methodName)
        {
            MethodInfo l_method = Messages.Find(GetType(), _methodName, 0);
            if (l_method == null || !typeof(IEnumerator).IsAssignableFrom(l_method.ReturnType))
            {
                Debug.LogError("Coroutine '" + _methodName + "' couldn't be started!");
                return null;
            }
            // On an inactive object this stub does not call the coroutine method and passes only
            // its name to Coroutine.Start, unlike Unity, which logs that the coroutine couldn't be
            // started because the game object is inactive and starts nothing.
            if (!gameObject.activeInHierarchy)
            {
                return Coroutine.Start(this, null, _methodName);
            }
            IEnumerator l_routine = (IEnumerator)l_method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            return Coroutine.Start(this, l_routine, _methodName);
        }

        public void StopCoroutine(IEnumerator _routine)
        {
            Coroutine.Stop(this, _routine, null, null);
        }

        public void StopCoroutine(string _methodName)
        {
            Coroutine.Stop(this, null, _methodName, null);
        }

        public void StopCoroutine(Coroutine _routine)
        {
            Coroutine.Stop(this, null, null, _routine);
        }

        public void StopAllCoroutines()
        {
            Coroutine.StopAll(gameObject, this);
        }
    }
}
