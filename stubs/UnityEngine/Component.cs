// Stand-in for the Unity engine: a part attached to a GameObject.
using System;

namespace UnityEngine
{
    /// <summary>A part attached to a GameObject; lookups go through its GameObject.</summary>
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type _type)
        {
            return m_gameObject.GetComponent(_type);
        }

        public T[] GetComponents<T>()
        {
            return m_gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_gameObject.GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool _includeInactive)
        {
            return m_gameObject.GetComponentInChildren<T>(_includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_gameObject.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool _includeInactive)
        {
            return m_gameObject.GetComponentsInChildren<T>(_includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return m_gameObject.GetComponentInParent<T>();
        }

        public void SendMessage(string _methodName)
        {
            m_gameObject.SendMessage(_methodName);
        }

        public void SendMessage(string _methodName, object _value)
        {
            m_gameObject.SendMessage(_methodName, _value);
        }

        /// <summary>Brings the component in line with its object's active state.</summary>
        internal virtual void Sync()
        {
        }

        /// <summary>Removes just this component now (OnDisable and OnDestroy first).</summary>
        internal void DestroyComponent()
        {
            if (m_destroyed)
            {
                return;
            }
            if (this is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted; destroy the GameObject instead.");
                return;
            }
            Behaviour l_behaviour = this as Behaviour;
            if (l_behaviour != null)
            {
                if (this is MonoBehaviour)
                {
                    Coroutine.StopAll(m_gameObject, (MonoBehaviour)this);
                }
                l_behaviour.Disable();
                if (l_behaviour.m_awoken)
                {
                    Messages.Send(this, "OnDestroy");
                }
                Behaviour.s_ticking.Remove(l_behaviour);
            }
            // The component leaves its object's list at once, so GetComponent stops finding it
            // immediately. Unity's Destroy waits until the end of the frame, and the component can
            // still be found until then.
            m_gameObject.m_components.Remove(this);
            m_destroyed = true;
        }
    }
}
