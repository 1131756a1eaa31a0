// Stand-in for the Unity engine: a 2D image asset (a blank placeholder here).
namespace UnityEngine
{
    /// <summary>A 2D image asset; blank here, known by its name.</summary>
    public class Texture2D : Texture
    {
    }
}
