// Stand-in for the Unity engine: a picture asset (a blank placeholder here; only its name matters).
namespace UnityEngine
{
    /// <summary>A picture asset; blank here, known by its name.</summary>
    public class Sprite : Object
    {
    }
}
