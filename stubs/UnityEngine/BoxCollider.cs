// Stand-in for the Unity engine: a box collider (no physics here).
namespace UnityEngine
{
    /// <summary>A box-shaped physics shape; there is no physics.</summary>
    public class BoxCollider : Collider
    {
    }
}
