// Stand-in for the Unity engine: a mesh renderer (nothing is drawn here).
namespace UnityEngine
{
    /// <summary>Draws a mesh; nothing is drawn.</summary>
    public class MeshRenderer : Renderer
    {
    }
}
