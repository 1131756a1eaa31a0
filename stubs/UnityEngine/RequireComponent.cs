// Stand-in for the Unity engine: names a component that AddComponent adds first.
namespace UnityEngine
{
    /// <summary>Names a component that AddComponent adds first when the object lacks it.</summary>
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : System.Attribute
    {
        internal readonly System.Type m_type;

        public RequireComponent(System.Type _requiredComponent)
        {
            m_type = _requiredComponent;
        }
    }
}
