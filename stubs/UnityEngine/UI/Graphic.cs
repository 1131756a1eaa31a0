// Stand-in for the Unity engine: the base of UI elements that show something (nothing is drawn here).
namespace UnityEngine.UI
{
    /// <summary>A UI element that shows something, tinted by its colour; nothing is drawn.</summary>
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] private Color m_color = Color.white;
        [SerializeField] private Material m_material;

        public Color color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        public Material material
        {
            get { return m_material; }
            set { m_material = value; }
        }

        /// <summary>What Player's `screen` shows for this element, or null for nothing.</summary>
        internal virtual string ScreenText
        {
            get { return null; }
        }
    }
}
