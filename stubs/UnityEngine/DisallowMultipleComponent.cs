// Stand-in for the Unity engine: forbids a second component of the class on one object.
namespace UnityEngine
{
    /// <summary>Forbids a second component of the class on one object.</summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : System.Attribute
    {
    }
}
