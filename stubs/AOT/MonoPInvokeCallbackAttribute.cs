// Stand-in for the Unity engine: marks a static method that native code calls back (no effect here).
namespace AOT
{
    /// <summary>Marks a static method that native code calls back; no effect here.</summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : System.Attribute
    {
        public MonoPInvokeCallbackAttribute(System.Type _type)
        {
        }
    }
}
