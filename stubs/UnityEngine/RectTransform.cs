// Stand-in for the Unity engine: the transform every GameObject has here (UI layout is not modelled).
namespace UnityEngine
{
    /// <summary>The transform of a UI object; here every GameObject's transform is one.</summary>
    public class RectTransform : Transform
    {
    }
}
