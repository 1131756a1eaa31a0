// Stand-in for the Unity engine: hides a serialized field from the inspector (no effect at run time).
namespace UnityEngine
{
    /// <summary>Hides a serialized field from the inspector; no effect at run time.</summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HideInInspector : System.Attribute
    {
    }
}
