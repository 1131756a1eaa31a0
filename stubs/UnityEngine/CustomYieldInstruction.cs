// Stand-in for the Unity engine: a coroutine wait that lasts while keepWaiting is true.
namespace UnityEngine
{
    /// <summary>Yielded from a coroutine: the coroutine waits (polled once a frame) while keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }
}
