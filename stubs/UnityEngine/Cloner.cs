// Stand-in for the Unity engine: Instantiate's copying of objects and hierarchies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>Copies an object or a whole hierarchy; references into the original point into the copy.</summary>
    internal static class Cloner
    {
        internal static Object Clone(Object _original, Transform _parent, bool _worldPositionStays)
        {
            if (_original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<object, object> l_map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject l_source = _original is Component ? ((Component)_original).gameObject : _original as GameObject;
            if (l_source == null)
            {
                Object l_copy = (Object)Serializer.Create(_original.GetType());
                l_map[_original] = l_copy;
                CopyFields(_original, l_copy, l_map);
                l_copy.name = _original.name + "(Clone)";
                if (l_copy is ScriptableObject)
                {
                    Messages.Send(l_copy, "Awake");
                    Messages.Send(l_copy, "OnEnable");
                }
                return l_copy;
            }
            List<Component> l_components = new List<Component>();
            GameObject l_root = Build(l_source, l_map, l_components);
            foreach (Component l_component in l_components)
            {
                CopyFields(l_component, l_map[l_component], l_map);
                if (l_component is Transform && l_component.gameObject != l_source)
                {
                    ((Component)l_map[l_component]).gameObject.m_activeSelf = l_component.gameObject.m_activeSelf;
                }
            }
            l_root.name = l_source.name + "(Clone)";
            if (_parent != null)
            {
                l_root.transform.SetParent(_parent, _worldPositionStays);
            }
            l_root.m_activeSelf = l_source.m_activeSelf;
            if (l_root.activeInHierarchy)
            {
                l_root.SyncTree();
            }
            return (Object)l_map[_original];
        }

        private static GameObject Build(GameObject _source, Dictionary<object, object> _map, List<Component> _components)
        {
            GameObject l_copy = new GameObject(_source.name);
            l_copy.m_activeSelf = false;
            _map[_source] = l_copy;
            foreach (Component l_component in _source.m_components)
            {
                _map[l_component] = l_component is Transform ? l_copy.transform : l_copy.AttachNew(l_component.GetType());
                _components.Add(l_component);
            }
            foreach (Transform l_child in _source.transform.m_children)
            {
                Build(l_child.gameObject, _map, _components).transform.SetParent(l_copy.transform, false);
            }
            return l_copy;
        }

        private static void CopyFields(object _source, object _target, Dictionary<object, object> _map)
        {
            foreach (FieldInfo l_field in Serializer.Fields(_source.GetType()))
            {
                l_field.SetValue(_target, Copy(l_field.GetValue(_source), _map));
            }
        }

        /// <summary>Copies one field value: remaps objects of the hierarchy, copies containers and [Serializable] objects.</summary>
        private static object Copy(object _value, Dictionary<object, object> _map)
        {
            object l_mapped;
            if (_value == null)
            {
                return null;
            }
            if (_map.TryGetValue(_value, out l_mapped))
            {
                return l_mapped;
            }
            Type l_type = _value.GetType();
            if (_value is Object || _value is string || l_type.IsValueType)
            {
                return _value;
            }
            // A delegate or Dictionary value is carried into the copy here, with each delegate
            // call re-bound to the copied target. Unity does not serialize delegates or Dictionary
            // fields, so its clones do not receive these values from the original.
            if (_value is Delegate)
            {
                return Rebind((Delegate)_value, _map);
            }
            if (_value is Array)
            {
                Array l_source = (Array)_value;
                Array l_array = Array.CreateInstance(l_type.GetElementType(), l_source.Length);
                _map[_value] = l_array;
                for (int i = 0; i < l_source.Length; i++)
                {
                    l_array.SetValue(Copy(l_source.GetValue(i), _map), i);
                }
                return l_array;
            }
            if (Serializer.IsList(l_type))
            {
                IList l_list = (IList)Activator.CreateInstance(l_type);
                _map[_value] = l_list;
                foreach (object l_item in (IList)_value)
                {
                    l_list.Add(Copy(l_item, _map));
                }
                return l_list;
            }
            if (l_type.IsGenericType && l_type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                IDictionary l_dictionary = (IDictionary)Activator.CreateInstance(l_type);
                _map[_value] = l_dictionary;
                foreach (DictionaryEntry l_entry in (IDictionary)_value)
                {
                    l_dictionary[Copy(l_entry.Key, _map)] = Copy(l_entry.Value, _map);
                }
                return l_dictionary;
            }
            if (Serializer.IsSerializableClass(l_type))
            {
                object l_copy = RuntimeHelpers.GetUninitializedObject(l_type);
                // Recording the copy in the map keeps shared and cyclic references between
                // [Serializable] objects pointing at a single copy. Unity serializes plain
                // [Serializable] classes by value, so in a Unity clone each field that shared an
                // object gets its own separate copy.
                _map[_value] = l_copy;
                CopyFields(_value, l_copy, _map);
                return l_copy;
            }
            return _value;
        }

        /// <summary>Re-binds each call whose target was copied to the copy of that target.</summary>
        private static Delegate Rebind(Delegate _delegate, Dictionary<object, object> _map)
        {
            Delegate l_result = null;
            foreach (Delegate l_call in _delegate.GetInvocationList())
            {
                object l_target;
                if (l_call.Target != null && _map.TryGetValue(l_call.Target, out l_target))
                {
                    l_result = Delegate.Combine(l_result, Delegate.CreateDelegate(l_call.GetType(), l_target, l_call.Method));
                }
                else
                {
                    l_result = Delegate.Combine(l_result, l_call);
                }
            }
            return l_result;
        }
    }
}
