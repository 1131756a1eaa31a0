// Stand-in for the Unity engine: creates script objects and fills their serialized fields like Unity's serializer.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>Creates objects (running their constructors) and fills null serialized fields as Unity's serializer does.</summary>
    internal static class Serializer
    {
        internal const BindingFlags c_fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private const int c_maxDepth = 7;

        /// <summary>Runs the parameterless constructor (public or not) and field initialisers.</summary>
        internal static object Create(Type _type)
        {
            try
            {
                return Activator.CreateInstance(_type, true);
            }
            catch (TargetInvocationException l_exception)
            {
                ExceptionDispatchInfo.Capture(l_exception.InnerException).Throw();
                throw;
            }
        }

        /// <summary>The instance fields of the type and its bases, up to (not including) UnityEngine.Object.</summary>
        internal static IEnumerable<FieldInfo> Fields(Type _type)
        {
            for (Type l_type = _type; l_type != null && l_type != typeof(object); l_type = l_type.BaseType)
            {
                foreach (FieldInfo l_field in l_type.GetFields(c_fields))
                {
                    if (!l_field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        yield return l_field;
                    }
                }
            }
        }

        /// <summary>A class Unity would serialize inline: [Serializable] (itself or a base), not an engine object, not a delegate.</summary>
        internal static bool IsSerializableClass(Type _type)
        {
            if (_type.IsValueType || _type.IsAbstract || _type.IsInterface || typeof(Object).IsAssignableFrom(_type) || typeof(Delegate).IsAssignableFrom(_type))
            {
                return false;
            }
            for (Type l_type = _type; l_type != null && l_type.Assembly != typeof(object).Assembly; l_type = l_type.BaseType)
            {
                if (l_type.IsDefined(typeof(SerializableAttribute), false))
                {
                    return true;
                }
            }
            return false;
        }

        internal static bool IsList(Type _type)
        {
            return _type.IsGenericType && _type.GetGenericTypeDefinition() == typeof(List<>);
        }

        /// <summary>Gives null serialized fields a value: "" for strings, empty arrays and lists, new [Serializable] objects.</summary>
        internal static void Fill(object _target, int _depth)
        {
            foreach (FieldInfo l_field in Fields(_target.GetType()))
            {
                if (l_field.IsInitOnly || !(l_field.IsPublic || l_field.IsDefined(typeof(SerializeField), false)))
                {
                    continue;
                }
                Type l_type = l_field.FieldType;
                object l_value = l_field.GetValue(_target);
                if (l_value == null)
                {
                    if (l_type == typeof(string))
                    {
                        l_value = "";
                    }
                    else if (l_type.IsArray)
                    {
                        l_value = Array.CreateInstance(l_type.GetElementType(), 0);
                    }
                    else if (IsList(l_type) || (IsSerializableClass(l_type) && _depth < c_maxDepth && l_type.GetConstructor(c_fields & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null))
                    {
                        l_value = Create(l_type);
                    }
                    else
                    {
                        continue;
                    }
                    l_field.SetValue(_target, l_value);
                }
                if (_depth < c_maxDepth && IsSerializableClass(l_value.GetType()))
                {
                    Fill(l_value, _depth + 1);
                }
            }
        }
    }
}
