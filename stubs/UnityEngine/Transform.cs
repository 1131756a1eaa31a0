// Stand-in for the Unity engine: an object's place in the hierarchy (parent, children, position).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>The object's place in the hierarchy: parent, ordered children and stored local values.</summary>
    public class Transform : Component
    {
        [NonSerialized] internal Transform m_parent;
        [NonSerialized] internal readonly List<Transform> m_children = new List<Transform>();
        private Vector3 m_localPosition;
        private Vector3 m_localEulerAngles;
        private Vector3 m_localScale = Vector3.one;

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return m_children.Count; }
        }

        public Vector3 localPosition
        {
            get { return m_localPosition; }
            set { m_localPosition = value; }
        }

        /// <summary>World position: the local positions of this transform and its parents added up.</summary>
        public Vector3 position
        {
            // Parent rotation and scale are ignored here, unlike Unity, whose world position
            // applies them to the local position.
            get
            {
                Vector3 l_parent = m_parent != null ? m_parent.position : Vector3.zero;
                return new Vector3(l_parent.x + m_localPosition.x, l_parent.y + m_localPosition.y, l_parent.z + m_localPosition.z);
            }
            set
            {
                Vector3 l_parent = m_parent != null ? m_parent.position : Vector3.zero;
                m_localPosition = new Vector3(value.x - l_parent.x, value.y - l_parent.y, value.z - l_parent.z);
            }
        }

        public Vector3 localEulerAngles
        {
            get { return m_localEulerAngles; }
            set { m_localEulerAngles = value; }
        }

        public Vector3 localScale
        {
            get { return m_localScale; }
            set { m_localScale = value; }
        }

        public void Rotate(float _xAngle, float _yAngle, float _zAngle)
        {
            // The angles are simply added per axis, unlike Unity, which composes the turn as a
            // quaternion in local space, so its resulting angles can differ.
            m_localEulerAngles = new Vector3(m_localEulerAngles.x + _xAngle, m_localEulerAngles.y + _yAngle, m_localEulerAngles.z + _zAngle);
        }

        public Transform GetChild(int _index)
        {
            return m_children[_index];
        }

        /// <summary>Finds a child by name, or a descendant by a relative path of names (inactive ones too).</summary>
        public Transform Find(string _name)
        {
            Transform l_at = this;
            foreach (string l_name in _name.Split('/'))
            {
                Transform l_next = null;
                foreach (Transform l_child in l_at.m_children)
                {
                    if (l_child.name == l_name)
                    {
                        l_next = l_child;
                        break;
                    }
                }
                if (l_next == null)
                {
                    return null;
                }
                l_at = l_next;
            }
            return l_at;
        }

        public void SetParent(Transform _parent)
        {
            SetParent(_parent, true);
        }

        public void SetParent(Transform _parent, bool _worldPositionStays)
        {
            for (Transform l_at = _parent; l_at != null; l_at = l_at.m_parent)
            {
                if (ReferenceEquals(l_at, this))
                {
                    Debug.LogError("SetParent: " + name + " cannot become a child of itself or of its own child");
                    return;
                }
            }
            GameObject l_gameObject = m_gameObject;
            bool l_before = l_gameObject.activeInHierarchy;
            Vector3 l_world = position;
            Detach();
            if (_parent != null)
            {
                m_parent = _parent;
                _parent.m_children.Add(this);
            }
            // Only the world position is kept here; Unity also keeps the world rotation and scale
            // when _worldPositionStays is true.
            if (_worldPositionStays)
            {
                position = l_world;
            }
            if (l_before != l_gameObject.activeInHierarchy)
            {
                l_gameObject.SyncTree();
            }
        }

        internal void Detach()
        {
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
                m_parent = null;
            }
        }
    }
}
