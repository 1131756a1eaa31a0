// Stand-in for the Unity engine: the base of colliders (no physics here).
namespace UnityEngine
{
    /// <summary>A physics shape; there is no physics, the values are held.</summary>
    public class Collider : Component
    {
        public bool isTrigger { get; set; }

        public bool enabled { get; set; } = true;
    }
}
