// Stand-in for the Unity engine: a UI image showing a sprite.
namespace UnityEngine.UI
{
    /// <summary>A UI image showing a sprite (`screen` shows its name in brackets).</summary>
    public class Image : Graphic
    {
        [SerializeField] private Sprite m_sprite;

        public Sprite sprite
        {
            get { return m_sprite; }
            set { m_sprite = value; }
        }

        internal override string ScreenText
        {
            get { return m_sprite != null ? "[" + m_sprite.name + "]" : null; }
        }
    }
}
