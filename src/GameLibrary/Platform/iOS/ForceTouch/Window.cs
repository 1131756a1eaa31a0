/*
 * Animator-driven panel that accepts a show or hide request only from its resting loop state.
 * RequestShow and RequestHide fire a trigger and return true only when layer 0 is currently in the
 * matching state. A request made in any other state returns false and sets no trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using AOT;

namespace GameLibrary.Platform.iOS.ForceTouch
{
    [RequireComponent(typeof(Animator))]
    public class Window : MonoBehaviour
    {
        private Animator m_animator;

        private void Awake()
        {
            m_animator = GetComponent<Animator>();
        }

        public bool RequestShow()
        {
            if(IsState("HideLoopPanel"))
            {
                m_animator.SetTrigger("Show");
                return true;
            }

            return false;
        }

        public bool RequestHide()
        {
            if(IsState("ShowLoopPanel"))
            {
                m_animator.SetTrigger("Hide");
                return true;
            }

            return false;
        }

        public void CloseClick()
        {
            RequestHide();
        }

        private bool IsState(string stateName)
        {
            return m_animator.GetCurrentAnimatorStateInfo(0).IsName(stateName);
        }
    }
}
