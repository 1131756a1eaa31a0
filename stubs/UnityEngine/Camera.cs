// Stand-in for the Unity engine: a camera (nothing is rendered here).
namespace UnityEngine
{
    /// <summary>A camera; nothing is rendered.</summary>
    public class Camera : Behaviour
    {
    }
}
