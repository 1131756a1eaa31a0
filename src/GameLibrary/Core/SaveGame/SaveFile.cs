/*
 * Every read and write shares one set of serializer options, whose resolver passes each object
 * type through AddSaveRules before that type is first used. Those rules drop the excluded members.
 * For unsealed types of this library's assembly, they also register each concrete subclass found
 * in that assembly under its full name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using UnityEngine;

namespace GameLibrary.Core.SaveGame
{
    /// <summary>
    /// Writes and reads save data as JSON files in Application.persistentDataPath. Public fields
    /// and properties are kept, except [NonSerialized] members and engine objects; a value of a
    /// subclass keeps its type name, so derived game classes read back as themselves.
    /// </summary>
    public static class SaveFile
    {
        private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
        {
            IncludeFields = true,
            WriteIndented = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { AddSaveRules } }
        };

        public static void Write<T>(string _fileName, T _data) where T : class
        {
            File.WriteAllText(GetPath(_fileName), JsonSerializer.Serialize(_data, s_options));
        }

        /// <summary>
        /// The data read back, or null when no such file was written.
        /// </summary>
        public static T Read<T>(string _fileName) where T : class
        {
            string l_path = GetPath(_fileName);
            // A file that exists but does not hold valid JSON makes Deserialize throw instead of
            // returning null.
            return File.Exists(l_path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(l_path), s_options) : null;
        }

        private static string GetPath(string _fileName)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            return Path.Combine(Application.persistentDataPath, _fileName);
        }

        private static void AddSaveRules(JsonTypeInfo _info)
        {
            if (_info.Kind != JsonTypeInfoKind.Object)
            {
                return;
            }
            foreach (JsonPropertyInfo l_property in _info.Properties.ToList())
            {
                FieldInfo l_field = l_property.AttributeProvider as FieldInfo;
                // Only fields are checked for [NonSerialized]; a property is dropped only when it
                // holds an engine object.
                if ((l_field != null && l_field.IsDefined(typeof(NonSerializedAttribute))) || IsEngineObject(l_property.PropertyType))
                {
                    _info.Properties.Remove(l_property);
                }
            }
            Type l_type = _info.Type;
            // Sealed types cannot have subclasses, and types from other assemblies are left as the
            // serializer builds them.
            if (l_type.IsSealed || l_type.Assembly != typeof(SaveFile).Assembly)
            {
                return;
            }
            // Abstract types and types with open generic parameters cannot be created on reading,
            // so they are not listed.
            List<Type> l_derived = l_type.Assembly.GetTypes().Where(_t => !_t.IsAbstract && !_t.ContainsGenericParameters && _t != l_type && l_type.IsAssignableFrom(_t)).ToList();
            if (l_derived.Count > 0)
            {
                _info.PolymorphismOptions = new JsonPolymorphismOptions();
                foreach (Type l_sub in l_derived)
                {
                    // The full name is written as the type discriminator, so moving or renaming a
                    // subclass changes the name that files must carry.
                    _info.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(l_sub, l_sub.FullName));
                }
            }
        }

        private static bool IsEngineObject(Type _type)
        {
            // Arrays are judged by their element type and generic types by their first type
            // argument, so a List<Texture2D> member is dropped.
            Type l_element = _type.IsArray ? _type.GetElementType() : (_type.IsGenericType ? _type.GetGenericArguments()[0] : _type);
            return typeof(UnityEngine.Object).IsAssignableFrom(l_element);
        }
    }
}
