// Stand-in for the Unity engine: a UI image showing a texture.
namespace UnityEngine.UI
{
    /// <summary>A UI image showing a texture (`screen` shows its name in brackets).</summary>
    public class RawImage : Graphic
    {
        [SerializeField] private Texture m_texture;

        public Texture texture
        {
            get { return m_texture; }
            set { m_texture = value; }
        }

        internal override string ScreenText
        {
            get { return m_texture != null ? "[" + m_texture.name + "]" : null; }
        }
    }
}
