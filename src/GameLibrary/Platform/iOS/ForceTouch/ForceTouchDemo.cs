/*
 * Shows force-touch readings as on-screen text. UpdateValue stores the latest pressure ratio,
 * duration and stability flag. Update formats these each frame, together with the first touch's
 * phase and maximum possible pressure. It writes "Not supported" when the sibling ForceTouch
 * reports that pressure is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using AOT;
using System;

namespace GameLibrary.Platform.iOS.ForceTouch
{
    [RequireComponent(typeof(ForceTouch))]
    public class ForceTouchDemo : MonoBehaviour
    {
        public Window PeekWindow;
        public Text InfoText;

        private ForceTouch m_forceTouch;
        private float m_pressureRatio;
        private float m_pressureDuration;
        private bool m_isStable;

        private void Awake()
        {
            m_forceTouch = GetComponent<ForceTouch>();
        }

        public void ShowWindow()
        {
            PeekWindow.RequestShow();
        }

        public void Vibrate()
        {
            Handheld.Vibrate();
        }

        /// <summary>
        /// pressureRatio is a 0..1 pressure ratio, shown as a percentage; duration is shown as the
        /// duration value.
        /// </summary>
        public void UpdateValue(float pressureRatio, float duration, bool isStable)
        {
            m_pressureRatio = pressureRatio;
            m_pressureDuration = duration;
            m_isStable = isStable;
        }

        void Update()
        {
            if(m_forceTouch.IsTouchPressureEnabled)
            {
                // While pressure is enabled but no finger is down, the text keeps whatever it last
                // showed.
                if(Input.touchCount > 0)
                {
                    var touch = Input.GetTouch(0);
                    // Placeholders follow the argument order, not the text order. On the first
                    // line, {4} is maximumPossiblePressure and {5} is the duration. On the second
                    // line, {2} is the phase name and {3} is the Touch type name. A ratio of 0.5
                    // shows as 50.
                    InfoText.text = string.Format(" {0}% {1} [{4}] ({5})\n{2} {3}",
                        m_pressureRatio*100f,
                        m_isStable ? "stable":"moving",
                        Enum.GetName(typeof(TouchPhase), touch.phase),
                        touch.GetType().Name,
                        touch.maximumPossiblePressure,
                        m_pressureDuration);
                }
            }
            else
            {
                InfoText.text = "Not supported";
            }
        }
    }
}
