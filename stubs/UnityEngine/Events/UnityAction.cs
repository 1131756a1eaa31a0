// Stand-in for the Unity engine: a listener of an event without arguments.
namespace UnityEngine.Events
{
    /// <summary>A listener of a UnityEvent without arguments.</summary>
    public delegate void UnityAction();
}
