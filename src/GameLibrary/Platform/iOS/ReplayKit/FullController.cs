using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace GameLibrary.Platform.iOS.ReplayKit
{
    [RequireComponent(typeof(Animator))]
    public class FullController : MonoBehaviour
    {
        public bool UseMicrophone;

        private Animator m_animator;

        private bool IsInTransition
        {
            get
            {
                return m_animator.IsInTransition(0);
            }
        }

        private void Awake()
        {
            m_animator = GetComponent<Animator>();
            if (m_animator == null)
            {
#if UNITY_EDITOR
                Debug.LogError("Missing Animator component");
#endif
            }
        }

        private void LateUpdate()
        {
            if(IsInTransition)
            {
                return;
            }

            // Shows or hides the children (the controls), not this object: deactivating itself
            // would also stop LateUpdate, so it would not turn itself back on.
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(Binding.IsAvailable);
            }
            if(IsState("ShareIsHide") && Binding.IsRecording)
            {
                StartRecordingAnimation();
            }

            if (IsState("ShowRecording") || IsState("ShareIsHide"))
            {
                if (Binding.HaveRecordingAvailable)
                {
                    ShowHaveRecording();
                }
            }

            if(IsState("ShareIsShown") && !Binding.HaveRecordingAvailable)
            {
                HideHaveRecording();
            }
        }

        public void ToggleRecording()
        {
            if(IsInTransition || Binding.HaveRecordingAvailable)
            {
                return;
            }

            if(Binding.IsRecording)
            {
                Binding.StopRecording();
                if (IsState("ShowRecording"))
                {
                    StopRecordingAnimation(Binding.HaveRecordingAvailable);
                }
            }
            else
            {
                Binding.StartRecording(UseMicrophone);
                if (IsState("ShowRecording"))
                {
                    StartRecordingAnimation();
                }
            }
        }

        public void ShareVideo()
        {
            if(IsInTransition)
            {
                return;
            }

            if (Binding.HaveRecordingAvailable)
            {
                Binding.Preview();
            }
        }

        private void StartRecordingAnimation()
        {
            if (IsState("ShareIsHide"))
            {
                m_animator.SetTrigger("StartRecording");
            }
        }

        private void StopRecordingAnimation(bool withShare)
        {
            m_animator.SetTrigger(withShare ? "StopRecordingWithShare" : "StopRecording");
        }

        private void ShowHaveRecording()
        {
            if (IsState("ShareIsHide"))
            {
                m_animator.SetTrigger("StartShare");
            }
            else if (IsState("ShowRecording"))
            {
                m_animator.SetTrigger("StopRecordingWithShare");
            }
        }

        private void HideHaveRecording()
        {
            if (IsState("ShareIsShown"))
            {
                m_animator.SetTrigger("StopShare");
            }
        }

        private bool IsState(string stateName)
        {
            return m_animator.GetCurrentAnimatorStateInfo(0).IsName(stateName);
        }
    }
}
