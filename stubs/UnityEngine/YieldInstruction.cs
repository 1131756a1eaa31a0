// Stand-in for the Unity engine: the base of the engine's built-in yield instructions.
namespace UnityEngine
{
    /// <summary>Base of the engine's built-in yield instructions (WaitForSeconds, Coroutine).</summary>
    public class YieldInstruction
    {
    }
}
