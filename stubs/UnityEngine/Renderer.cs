// Stand-in for the Unity engine: the base of renderers (nothing is drawn here).
namespace UnityEngine
{
    /// <summary>Draws an object with a material; nothing is drawn, the values are held.</summary>
    public class Renderer : Component
    {
        public Material material { get; set; }

        public bool enabled { get; set; } = true;
    }
}
