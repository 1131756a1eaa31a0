// Stand-in for the Unity engine: inspector spacing above a field (no effect at run time).
namespace UnityEngine
{
    /// <summary>Inspector spacing above a field; no effect at run time.</summary>
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : System.Attribute
    {
        public SpaceAttribute()
        {
        }

        public SpaceAttribute(float _height)
        {
        }
    }
}
