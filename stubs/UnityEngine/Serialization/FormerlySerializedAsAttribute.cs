// Stand-in for the Unity engine: names a field's former serialized name (data migration only).
namespace UnityEngine.Serialization
{
    /// <summary>Names a field's former serialized name; no effect at run time.</summary>
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : System.Attribute
    {
        public readonly string oldName;

        public FormerlySerializedAsAttribute(string _oldName)
        {
            oldName = _oldName;
        }
    }
}
