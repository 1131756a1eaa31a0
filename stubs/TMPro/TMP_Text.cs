// Stand-in for the Unity engine: TextMesh Pro's text component.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>A TextMesh Pro text label; holds exactly the text last set.</summary>
    public class TMP_Text : Graphic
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
