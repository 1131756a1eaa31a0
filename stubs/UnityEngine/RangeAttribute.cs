// Stand-in for the Unity engine: an inspector slider range for a number field (no effect at run time).
namespace UnityEngine
{
    /// <summary>Inspector slider range for a number field; no effect at run time.</summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class RangeAttribute : System.Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float _min, float _max)
        {
            min = _min;
            max = _max;
        }
    }
}
