// Stand-in for the Unity engine: an inspector tooltip for a field (no effect at run time).
namespace UnityEngine
{
    /// <summary>Inspector tooltip for a field; no effect at run time.</summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class TooltipAttribute : System.Attribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string _tooltip)
        {
            tooltip = _tooltip;
        }
    }
}
