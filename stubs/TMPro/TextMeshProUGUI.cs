// Stand-in for the Unity engine: TextMesh Pro's UI text component.
namespace TMPro
{
    /// <summary>A TextMesh Pro label on a UI canvas.</summary>
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
