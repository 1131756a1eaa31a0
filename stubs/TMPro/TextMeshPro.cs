// Stand-in for the Unity engine: TextMesh Pro's world-space text component.
namespace TMPro
{
    /// <summary>A TextMesh Pro label in the 3D world.</summary>
    public class TextMeshPro : TMP_Text
    {
    }
}
