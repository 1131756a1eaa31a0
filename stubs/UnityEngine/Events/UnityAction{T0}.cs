// Stand-in for the Unity engine: a listener of an event with one argument.
namespace UnityEngine.Events
{
    /// <summary>A listener of a UnityEvent with one argument.</summary>
    public delegate void UnityAction<T0>(T0 _arg0);
}
