using System;
using UnityEngine;
using UnityEngine.Events;

namespace GameLibrary.Platform.iOS.ForceTouch
{
    /// <summary>
    /// Reads the pressure of the first touch each frame and raises OnTouchPressureEvent with the
    /// pressure ratio (0..1), how long the touch has lasted and whether the pressure is unchanged
    /// since the last frame.
    /// </summary>
    public class ForceTouch : MonoBehaviour
    {
        [Serializable]
        public class TouchPressureEvent : UnityEvent<float, float, bool>
        {
        }

        public TouchPressureEvent OnTouchPressureEvent;

        private float m_touchStart;
        private float m_lastPressure;

        public bool IsTouchPressureEnabled
        {
            get
            {
                return Input.touchPressureSupported;
            }
        }

        private void Update()
        {
            if (!IsTouchPressureEnabled || Input.touchCount == 0)
            {
                return;
            }

            Touch l_touch = Input.GetTouch(0);
            if (l_touch.phase == TouchPhase.Began)
            {
                m_touchStart = Time.time;
                m_lastPressure = 0f;
            }

            bool l_stable = l_touch.pressure == m_lastPressure;
            m_lastPressure = l_touch.pressure;
            OnTouchPressureEvent.Invoke(l_touch.pressure / l_touch.maximumPossiblePressure, Time.time - m_touchStart, l_stable);
        }
    }
}
