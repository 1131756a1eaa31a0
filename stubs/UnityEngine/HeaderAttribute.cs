// Stand-in for the Unity engine: an inspector heading above a field (no effect at run time).
namespace UnityEngine
{
    /// <summary>Inspector heading above a field; no effect at run time.</summary>
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : System.Attribute
    {
        public readonly string header;

        public HeaderAttribute(string _header)
        {
            header = _header;
        }
    }
}
