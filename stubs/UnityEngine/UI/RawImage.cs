// Stand-in for the Unity engine: a UI image showing a texture.
namespace UnityEngine.UI
{
    /// <summary>A UI image showing a texture.</summary>
    public class RawImage : Graphic
    {
        [SerializeField] private Texture m_texture;

        public Texture texture
        {
            get { return m_texture; }
            set { m_texture = value; }
        }
    }
}
