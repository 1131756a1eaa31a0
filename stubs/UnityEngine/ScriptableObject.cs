// Stand-in for the Unity engine: a data asset created from code.
using System;

namespace UnityEngine
{
    /// <summary>A data asset; CreateInstance runs its constructor, fills its serialized fields, then Awake and OnEnable.</summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type _type)
        {
            ScriptableObject l_asset = (ScriptableObject)Serializer.Create(_type);
            Serializer.Fill(l_asset, 0);
            Messages.Send(l_asset, "Awake");
            Messages.Send(l_asset, "OnEnable");
            return l_asset;
        }
    }
}
