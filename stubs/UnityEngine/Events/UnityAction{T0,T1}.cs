// Stand-in for the Unity engine: a listener of an event with two arguments.
namespace UnityEngine.Events
{
    /// <summary>A listener of a UnityEvent with two arguments.</summary>
    public delegate void UnityAction<T0, T1>(T0 _arg0, T1 _arg1);
}
