// Stand-in for the Unity engine: the base of every engine object (identity, cloning, destruction, search).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of every engine object; a destroyed object compares equal to null.</summary>
    public class Object
    {
        private static int s_nextId;
        private static readonly List<Object> s_pendingDestroy = new List<Object>();

        private string m_name = "";
        [NonSerialized] private int m_instanceId = ++s_nextId;
        [NonSerialized] internal bool m_destroyed;

        /// <summary>The object's name; a component answers its GameObject's name.</summary>
        public string name
        {
            get
            {
                Component l_component = this as Component;
                return l_component != null && l_component.m_gameObject != null ? ((Object)l_component.m_gameObject).m_name : m_name;
            }
            set
            {
                Component l_component = this as Component;
                if (l_component != null && l_component.m_gameObject != null)
                {
                    ((Object)l_component.m_gameObject).m_name = value ?? "";
                }
                else
                {
                    m_name = value ?? "";
                }
            }
        }

        public int GetInstanceID()
        {
            return m_instanceId;
        }

        public override bool Equals(object _other)
        {
            Object l_other = _other as Object;
            if (_other != null && l_other == null)
            {
                return false;
            }
            return this == l_other;
        }

        public override int GetHashCode()
        {
            return m_instanceId;
        }

        public static bool operator ==(Object _x, Object _y)
        {
            bool l_xNull = ReferenceEquals(_x, null);
            bool l_yNull = ReferenceEquals(_y, null);
            if (l_xNull || l_yNull)
            {
                return (l_xNull || _x.m_destroyed) && (l_yNull || _y.m_destroyed);
            }
            return ReferenceEquals(_x, _y);
        }

        public static bool operator !=(Object _x, Object _y)
        {
            return !(_x == _y);
        }

        public static implicit operator bool(Object _object)
        {
            return _object != null;
        }

        public static T Instantiate<T>(T _original) where T : Object
        {
            return (T)Cloner.Clone(_original, null, false);
        }

        public static T Instantiate<T>(T _original, Transform _parent) where T : Object
        {
            return (T)Cloner.Clone(_original, _parent, false);
        }

        public static T Instantiate<T>(T _original, Transform _parent, bool _worldPositionStays) where T : Object
        {
            return (T)Cloner.Clone(_original, _parent, _worldPositionStays);
        }

        public static Object Instantiate(Object _original)
        {
            return Cloner.Clone(_original, null, false);
        }

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object _object)
        {
            if (_object != null && !s_pendingDestroy.Contains(_object))
            {
                s_pendingDestroy.Add(_object);
            }
        }

        public static void DestroyImmediate(Object _object)
        {
            if (_object == null)
            {
                return;
            }
            GameObject l_gameObject = _object as GameObject;
            Component l_component = _object as Component;
            if (l_gameObject != null)
            {
                l_gameObject.DestroyTree();
            }
            else if (l_component != null)
            {
                l_component.DestroyComponent();
            }
            else
            {
                if (_object is ScriptableObject)
                {
                    Messages.Send(_object, "OnDisable");
                    Messages.Send(_object, "OnDestroy");
                }
                _object.m_destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object _target)
        {
            GameObject l_gameObject = _target as GameObject;
            if (_target is Component)
            {
                l_gameObject = ((Component)_target).gameObject;
            }
            // Any GameObject is flagged here, whether or not it is a root, unlike Unity, which
            // keeps only root objects this way and warns when given a child.
            if (l_gameObject != null)
            {
                l_gameObject.m_keepOnLoad = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type _type)
        {
            Object[] l_found = FindObjectsOfType(_type);
            return l_found.Length > 0 ? l_found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] l_found = FindObjectsOfType(typeof(T));
            T[] l_result = new T[l_found.Length];
            for (int i = 0; i < l_found.Length; i++)
            {
                l_result[i] = (T)l_found[i];
            }
            return l_result;
        }

        public static Object[] FindObjectsOfType(Type _type)
        {
            List<Object> l_result = new List<Object>();
            foreach (GameObject l_gameObject in GameObject.s_all.ToArray())
            {
                if (!l_gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (_type.IsInstanceOfType(l_gameObject))
                {
                    l_result.Add(l_gameObject);
                }
                foreach (Component l_component in l_gameObject.m_components)
                {
                    if (_type.IsInstanceOfType(l_component))
                    {
                        l_result.Add(l_component);
                    }
                }
            }
            return l_result.ToArray();
        }

        /// <summary>Runs the Destroy calls made during the frame (and those they cause).</summary>
        internal static void RunPendingDestroys()
        {
            while (s_pendingDestroy.Count > 0)
            {
                Object l_object = s_pendingDestroy[0];
                s_pendingDestroy.RemoveAt(0);
                DestroyImmediate(l_object);
            }
        }

        internal static void ClearPendingDestroys()
        {
            s_pendingDestroy.Clear();
        }
    }
}
