// Stand-in for the Unity engine: finds and calls script messages (Awake, Update, SendMessage targets) by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Finds script methods by name (any visibility, most-derived declaration) and calls them.</summary>
    internal static class Messages
    {
        private const BindingFlags c_declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Dictionary<(Type, string), MethodInfo> s_cache = new Dictionary<(Type, string), MethodInfo>();
        private static readonly Dictionary<Type, bool> s_ticks = new Dictionary<Type, bool>();

        /// <summary>The most-derived method of that name taking _parameters parameters (-1: prefer none, else one).</summary>
        internal static MethodInfo Find(Type _type, string _name, int _parameters)
        {
            for (Type l_type = _type; l_type != null && l_type != typeof(MonoBehaviour) && l_type != typeof(ScriptableObject)
                && l_type != typeof(Behaviour) && l_type != typeof(Component) && l_type != typeof(Object); l_type = l_type.BaseType)
            {
                MethodInfo l_other = null;
                foreach (MethodInfo l_method in l_type.GetMethods(c_declared))
                {
                    if (l_method.Name != _name || l_method.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    int l_count = l_method.GetParameters().Length;
                    if (l_count == _parameters || (_parameters < 0 && l_count == 0))
                    {
                        return l_method;
                    }
                    if (_parameters < 0 && l_count == 1 && l_other == null)
                    {
                        l_other = l_method;
                    }
                }
                if (l_other != null)
                {
                    return l_other;
                }
            }
            return null;
        }

        /// <summary>Calls an engine message on a script if it declares one; errors are printed, not thrown.</summary>
        internal static void Send(object _target, string _message)
        {
            MethodInfo l_method;
            Type l_type = _target.GetType();
            if (!s_cache.TryGetValue((l_type, _message), out l_method))
            {
                l_method = Find(l_type, _message, 0);
                s_cache[(l_type, _message)] = l_method;
            }
            if (l_method == null)
            {
                return;
            }
            try
            {
                object l_result = l_method.Invoke(_target, BindingFlags.DoNotWrapExceptions, null, null, null);
                MonoBehaviour l_behaviour = _target as MonoBehaviour;
                if (l_result is IEnumerator && l_behaviour != null)
                {
                    l_behaviour.StartCoroutine((IEnumerator)l_result);
                }
            }
            catch (Exception l_exception)
            {
                Player.LogException(l_exception);
            }
        }

        /// <summary>True when behaviours of this type take part in the frame loop.</summary>
        internal static bool Ticks(Type _type)
        {
            bool l_ticks;
            if (!s_ticks.TryGetValue(_type, out l_ticks))
            {
                l_ticks = typeof(Animator).IsAssignableFrom(_type) || Find(_type, "Start", 0) != null || Find(_type, "Update", 0) != null
                    || Find(_type, "LateUpdate", 0) != null || Find(_type, "OnGUI", 0) != null;
                s_ticks[_type] = l_ticks;
            }
            return l_ticks;
        }

        /// <summary>Calls the named method on every script of the object that has one, converting the value to its parameter.</summary>
        internal static void SendMessage(GameObject _gameObject, string _name, object _value, bool _hasValue, bool _requireReceiver = true)
        {
            bool l_received = false;
            foreach (Component l_component in _gameObject.m_components.ToArray())
            {
                if (!(l_component is MonoBehaviour) || l_component.m_destroyed)
                {
                    continue;
                }
                MethodInfo l_method = Find(l_component.GetType(), _name, _hasValue ? 1 : -1) ?? Find(l_component.GetType(), _name, -1);
                if (l_method == null)
                {
                    continue;
                }
                l_received = true;
                try
                {
                    ParameterInfo[] l_parameters = l_method.GetParameters();
                    object[] l_arguments = l_parameters.Length == 1 ? new object[] { Convert(_value, l_parameters[0].ParameterType) } : null;
                    l_method.Invoke(l_component, BindingFlags.DoNotWrapExceptions, null, l_arguments, null);
                }
                catch (Exception l_exception)
                {
                    Player.LogException(l_exception);
                }
            }
            if (!l_received && _requireReceiver)
            {
                Debug.LogError("SendMessage " + _name + " has no receiver!");
            }
        }

        private static object Convert(object _value, Type _type)
        {
            if (_value == null)
            {
                return _type.IsValueType ? Activator.CreateInstance(_type) : null;
            }
            if (_type.IsInstanceOfType(_value))
            {
                return _value;
            }
            if (_type.IsEnum)
            {
                return _value is string ? Enum.Parse(_type, (string)_value, true) : Enum.ToObject(_type, System.Convert.ToInt64(_value, CultureInfo.InvariantCulture));
            }
            if (_type == typeof(string))
            {
                return System.Convert.ToString(_value, CultureInfo.InvariantCulture);
            }
            return System.Convert.ChangeType(_value, Nullable.GetUnderlyingType(_type) ?? _type, CultureInfo.InvariantCulture);
        }
    }
}
