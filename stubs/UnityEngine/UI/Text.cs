// Stand-in for the Unity engine: a legacy UI text label.
namespace UnityEngine.UI
{
    /// <summary>A legacy UI text label.</summary>
    public class Text : Graphic
    {
        [SerializeField] private string m_text = "";

        public string text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        internal override string ScreenText
        {
            get { return string.IsNullOrEmpty(m_text) ? null : m_text; }
        }
    }
}
