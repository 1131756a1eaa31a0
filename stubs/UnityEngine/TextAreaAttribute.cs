// Stand-in for the Unity engine: a multi-line inspector box for a string field (no effect at run time).
namespace UnityEngine
{
    /// <summary>Multi-line inspector box for a string field; no effect at run time.</summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class TextAreaAttribute : System.Attribute
    {
        public TextAreaAttribute()
        {
        }

        public TextAreaAttribute(int _minLines, int _maxLines)
        {
        }
    }
}
