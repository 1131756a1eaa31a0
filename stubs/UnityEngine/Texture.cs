// Stand-in for the Unity engine: the base of image assets (a blank placeholder here).
namespace UnityEngine
{
    /// <summary>An image asset; blank here, known by its name.</summary>
    public class Texture : Object
    {
    }
}
