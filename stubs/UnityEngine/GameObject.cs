// Stand-in for the Unity engine: a scene object holding a transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A scene object: a named, activatable holder of components in the transform hierarchy.</summary>
    public sealed class GameObject : Object
    {
        /// <summary>Every live GameObject, in creation order.</summary>
        internal static readonly List<GameObject> s_all = new List<GameObject>();

        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_keepOnLoad;
        private readonly RectTransform m_transform;

        public GameObject() : this("")
        {
        }

        public GameObject(string _name)
        {
            name = _name;
            // Every object gets a RectTransform here, even outside any UI, unlike Unity, where a
            // new GameObject gets a plain Transform; code that checks for a RectTransform will
            // therefore always find one in this stub.
            m_transform = new RectTransform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            s_all.Add(this);
        }

        public GameObject(string _name, params Type[] _components) : this(_name)
        {
            foreach (Type l_type in _components)
            {
                AddComponent(l_type);
            }
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_activeSelf || m_destroyed)
                {
                    return false;
                }
                Transform l_parent = m_transform.m_parent;
                return l_parent == null || l_parent.m_gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool _value)
        {
            if (m_activeSelf == _value || m_destroyed)
            {
                return;
            }
            bool l_before = activeInHierarchy;
            m_activeSelf = _value;
            if (l_before != activeInHierarchy)
            {
                SyncTree();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type _type)
        {
            if (_type != null && typeof(Transform).IsAssignableFrom(_type))
            {
                return m_transform;
            }
            if (_type == null || !typeof(Component).IsAssignableFrom(_type) || _type.IsAbstract)
            {
                Debug.LogError("AddComponent: cannot add a component of type " + _type + " to " + name);
                return null;
            }
            if (_type.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(_type) != null)
            {
                Debug.LogError("AddComponent: " + name + " already has a " + _type.Name);
                return null;
            }
            foreach (RequireComponent l_require in _type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (l_require.m_type != null && GetComponent(l_require.m_type) == null)
                {
                    AddComponent(l_require.m_type);
                }
            }
            Component l_component = AttachNew(_type);
            Serializer.Fill(l_component, 0);
            l_component.Sync();
            return l_component;
        }

        /// <summary>Creates and attaches a component without filling it or sending it messages.</summary>
        internal Component AttachNew(Type _type)
        {
            Component l_component = (Component)Serializer.Create(_type);
            l_component.m_gameObject = this;
            m_components.Add(l_component);
            Behaviour l_behaviour = l_component as Behaviour;
            if (l_behaviour != null && Messages.Ticks(_type))
            {
                Behaviour.s_ticking.Add(l_behaviour);
            }
            return l_component;
        }

        public T GetComponent<T>()
        {
            foreach (Component l_component in m_components)
            {
                if (l_component is T)
                {
                    return (T)(object)l_component;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type _type)
        {
            foreach (Component l_component in m_components)
            {
                if (_type.IsInstanceOfType(l_component))
                {
                    return l_component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> l_result = new List<T>();
            foreach (Component l_component in m_components)
            {
                if (l_component is T)
                {
                    l_result.Add((T)(object)l_component);
                }
            }
            return l_result.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool _includeInactive)
        {
            T[] l_found = GetComponentsInChildren<T>(_includeInactive);
            return l_found.Length > 0 ? l_found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool _includeInactive)
        {
            List<T> l_result = new List<T>();
            foreach (GameObject l_gameObject in Tree())
            {
                if (_includeInactive || l_gameObject.activeInHierarchy)
                {
                    l_result.AddRange(l_gameObject.GetComponents<T>());
                }
            }
            return l_result.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform l_at = m_transform; l_at != null; l_at = l_at.m_parent)
            {
                if (l_at.m_gameObject.activeInHierarchy)
                {
                    T l_found = l_at.m_gameObject.GetComponent<T>();
                    if (l_found != null)
                    {
                        return l_found;
                    }
                }
            }
            return default(T);
        }

        public void SendMessage(string _methodName)
        {
            Messages.SendMessage(this, _methodName, null, false);
        }

        public void SendMessage(string _methodName, object _value)
        {
            Messages.SendMessage(this, _methodName, _value, true);
        }

        public void SendMessage(string _methodName, object _value, SendMessageOptions _options)
        {
            Messages.SendMessage(this, _methodName, _value, true, _options == SendMessageOptions.RequireReceiver);
        }

        /// <summary>Finds an active object by name, or by a path of names from a root object down.</summary>
        public static GameObject Find(string _path)
        {
            if (string.IsNullOrEmpty(_path))
            {
                return null;
            }
            if (_path.IndexOf('/') < 0)
            {
                foreach (GameObject l_gameObject in s_all)
                {
                    if (l_gameObject.name == _path && l_gameObject.activeInHierarchy)
                    {
                        return l_gameObject;
                    }
                }
                return null;
            }
            string[] l_names = _path.TrimStart('/').Split('/');
            foreach (GameObject l_root in s_all)
            {
                if (l_root.m_transform.m_parent == null)
                {
                    GameObject l_found = l_root.FindPath(l_names, 0);
                    if (l_found != null)
                    {
                        return l_found;
                    }
                }
            }
            return null;
        }

        private GameObject FindPath(string[] _names, int _index)
        {
            if (!m_activeSelf || name != _names[_index])
            {
                return null;
            }
            if (_index == _names.Length - 1)
            {
                return this;
            }
            foreach (Transform l_child in m_transform.m_children)
            {
                GameObject l_found = l_child.m_gameObject.FindPath(_names, _index + 1);
                if (l_found != null)
                {
                    return l_found;
                }
            }
            return null;
        }

        /// <summary>This object and its descendants, depth first, parents before children.</summary>
        internal List<GameObject> Tree()
        {
            List<GameObject> l_result = new List<GameObject>();
            AddTree(l_result);
            return l_result;
        }

        private void AddTree(List<GameObject> _result)
        {
            _result.Add(this);
            foreach (Transform l_child in m_transform.m_children)
            {
                l_child.m_gameObject.AddTree(_result);
            }
        }

        /// <summary>Brings every component of this subtree in line with its active state (Awake, OnEnable, OnDisable).</summary>
        internal void SyncTree()
        {
            if (!activeInHierarchy)
            {
                Coroutine.StopAll(this, null);
            }
            foreach (Component l_component in m_components.ToArray())
            {
                if (!l_component.m_destroyed && l_component.m_gameObject == this)
                {
                    l_component.Sync();
                }
            }
            foreach (Transform l_child in m_transform.m_children.ToArray())
            {
                if (l_child.m_parent == m_transform && !l_child.m_destroyed)
                {
                    l_child.m_gameObject.SyncTree();
                }
            }
        }

        /// <summary>Destroys this object and its children now: OnDisable, then OnDestroy, then detaches.</summary>
        internal void DestroyTree()
        {
            if (m_destroyed)
            {
                return;
            }
            List<GameObject> l_tree = Tree();
            foreach (GameObject l_gameObject in l_tree)
            {
                Coroutine.StopAll(l_gameObject, null);
                foreach (Component l_component in l_gameObject.m_components.ToArray())
                {
                    Behaviour l_behaviour = l_component as Behaviour;
                    if (l_behaviour != null)
                    {
                        l_behaviour.Disable();
                    }
                }
            }
            foreach (GameObject l_gameObject in l_tree)
            {
                foreach (Component l_component in l_gameObject.m_components.ToArray())
                {
                    Behaviour l_behaviour = l_component as Behaviour;
                    if (l_behaviour != null && l_behaviour.m_awoken)
                    {
                        Messages.Send(l_behaviour, "OnDestroy");
                    }
                }
            }
            m_transform.Detach();
            foreach (GameObject l_gameObject in l_tree)
            {
                Coroutine.StopAll(l_gameObject, null);
                foreach (Component l_component in l_gameObject.m_components)
                {
                    l_component.m_destroyed = true;
                    if (l_component is Behaviour)
                    {
                        Behaviour.s_ticking.Remove((Behaviour)l_component);
                    }
                }
                l_gameObject.m_destroyed = true;
                s_all.Remove(l_gameObject);
            }
        }
    }
}
