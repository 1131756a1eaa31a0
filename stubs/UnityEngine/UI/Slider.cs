// Stand-in for the Unity engine: a UI slider holding a value between a minimum and a maximum.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>A UI slider; setting a different value clamps it and invokes onValueChanged.</summary>
    public class Slider : Selectable
    {
        /// <summary>The event a value change raises.</summary>
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float m_minValue;
        [SerializeField] private float m_maxValue = 1f;
        [SerializeField] private float m_value;
        [SerializeField] private SliderEvent m_onValueChanged = new SliderEvent();

        public float minValue
        {
            get { return m_minValue; }
            set { m_minValue = value; }
        }

        public float maxValue
        {
            get { return m_maxValue; }
            set { m_maxValue = value; }
        }

        public float value
        {
            get { return m_value; }
            set
            {
                float l_value = Mathf.Clamp(value, m_minValue, m_maxValue);
                if (l_value != m_value)
                {
                    m_value = l_value;
                    m_onValueChanged.Invoke(l_value);
                }
            }
        }

        public SliderEvent onValueChanged
        {
            get { return m_onValueChanged; }
            set { m_onValueChanged = value; }
        }
    }
}
