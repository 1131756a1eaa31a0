// Stand-in for the Unity engine: a UI button (clicked through Player's `click` command or onClick.Invoke).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>A UI button; a click invokes onClick.</summary>
    public class Button : Selectable
    {
        /// <summary>The event a click raises.</summary>
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] private ButtonClickedEvent m_onClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_onClick; }
            set { m_onClick = value; }
        }
    }
}
