// Stand-in for the Unity engine: a listener of an event with three arguments.
namespace UnityEngine.Events
{
    /// <summary>A listener of a UnityEvent with three arguments.</summary>
    public delegate void UnityAction<T0, T1, T2>(T0 _arg0, T1 _arg1, T2 _arg2);
}
