// Stand-in for the Unity engine: the stage of a touch.
namespace UnityEngine
{
    /// <summary>The stage of a touch.</summary>
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }
}
