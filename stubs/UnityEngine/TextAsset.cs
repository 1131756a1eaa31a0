// Stand-in for the Unity engine: a text file asset.
namespace UnityEngine
{
    /// <summary>A text file asset.</summary>
    public class TextAsset : Object
    {
        private readonly string m_text;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string _text)
        {
            m_text = _text ?? "";
        }

        public string text
        {
            get { return m_text; }
        }
    }
}
