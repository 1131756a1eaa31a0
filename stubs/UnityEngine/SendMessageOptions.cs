// Stand-in for the Unity engine: whether SendMessage needs a receiver.
namespace UnityEngine
{
    /// <summary>Whether SendMessage reports an error when no script of the object has the method.</summary>
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
