// Stand-in for the Unity engine: data of a pointer event (no pointer events are raised here).
namespace UnityEngine.EventSystems
{
    /// <summary>Data of a pointer event; no pointer events are raised here.</summary>
    public class PointerEventData
    {
    }
}
