// Stand-in for the Unity engine: an editor menu entry that creates an asset (no effect at run time).
namespace UnityEngine
{
    /// <summary>Editor menu entry that creates an asset of the class; no effect at run time.</summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : System.Attribute
    {
        public string menuName { get; set; }

        public string fileName { get; set; }

        public int order { get; set; }
    }
}
