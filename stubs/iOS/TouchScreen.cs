// Stand-in for the device side of iOS force touch: a pressure-sensing touch screen, pressed and released by typed taps.
using UnityEngine;

namespace iOS
{
    /// <summary>
    /// The device's touch screen with one finger: `Press pressure` puts it down (Began) or changes its pressure
    /// (Moved), then it rests (Stationary) until `Release` (Ended, then gone). SetPressureSupported switches
    /// pressure sensing, as the device's settings do.
    /// </summary>
    public class TouchScreen : MonoBehaviour
    {
        private const float c_maximumPossiblePressure = 4f;

        private Touch m_touch;
        private bool m_down;

        private void Awake()
        {
            Input.SetTouchPressureSupported(true);
        }

        public void SetPressureSupported(bool _supported)
        {
            Input.SetTouchPressureSupported(_supported);
        }

        public void Press(float _pressure)
        {
            m_touch.phase = m_down ? TouchPhase.Moved : TouchPhase.Began;
            m_touch.pressure = _pressure;
            m_touch.maximumPossiblePressure = c_maximumPossiblePressure;
            m_down = true;
            Input.SimulateTouches(m_touch);
        }

        public void Release()
        {
            if (m_down)
            {
                m_down = false;
                m_touch.phase = TouchPhase.Ended;
                Input.SimulateTouches(m_touch);
            }
        }

        private void LateUpdate()
        {
            if (m_down)
            {
                m_touch.phase = TouchPhase.Stationary;
                Input.SimulateTouches(m_touch);
            }
            else
            {
                Input.SimulateTouches();
            }
        }
    }
}
