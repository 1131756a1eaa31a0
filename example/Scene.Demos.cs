/*
 * Builds one of two iOS demo setups, chosen by the _start string. "replay-demo" gives the
 * recording demo and its two controllers; any other value gives the force-touch demo. Objects are
 * kept inactive while their components and animator states are added, then switched on.
 */
using GameLibrary.Platform.iOS.ForceTouch;
using GameLibrary.Platform.iOS.ReplayKit;
using iOS;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>
        /// The iOS demos: "replay-demo" (the recording test screen and the full and share-only
        /// recording controls) and "force-touch-demo" (the force-touch demo with its peek window, on
        /// the device's touch screen).
        /// </summary>
        static partial void BuildDemo(string _start)
        {
            // This branch returns early, so the force-touch objects below are built only when
            // _start differs from "replay-demo", including when it is empty.
            if (_start == "replay-demo")
            {
                ScreenRecorder.Reset();
                Fill(new GameObject("ReplayDemo").AddComponent<ReplayDemo>());

                GameObject l_full = new GameObject("FullController");
                // The object stays inactive while its Animator states are added, because Unity
                // defers Awake and OnEnable of components on an inactive object until
                // SetActive(true) below.
                l_full.SetActive(false);
                l_full.AddComponent<FullController>();
                Animator l_fullAnimator = l_full.GetComponent<Animator>();
                l_fullAnimator.AddState("ShareIsHide");
                l_fullAnimator.AddState("ShowRecording");
                l_fullAnimator.AddState("ShareIsShown");
                // StartRecording moves ShareIsHide to ShowRecording. From ShowRecording,
                // StopRecording returns to ShareIsHide and StopRecordingWithShare moves to
                // ShareIsShown. StartShare and StopShare switch between ShareIsHide and
                // ShareIsShown.
                l_fullAnimator.AddTransition("ShareIsHide", "StartRecording", "ShowRecording");
                l_fullAnimator.AddTransition("ShowRecording", "StopRecording", "ShareIsHide");
                l_fullAnimator.AddTransition("ShowRecording", "StopRecordingWithShare", "ShareIsShown");
                l_fullAnimator.AddTransition("ShareIsHide", "StartShare", "ShareIsShown");
                l_fullAnimator.AddTransition("ShareIsShown", "StopShare", "ShareIsHide");
                l_full.SetActive(true);

                ShareOnlyController l_shareOnly = new GameObject("ShareOnlyController").AddComponent<ShareOnlyController>();
                GameObject l_shareButton = AddChild(l_shareOnly.gameObject, "ShareButton");
                l_shareButton.AddComponent<Text>().text = "Share";
                l_shareButton.AddComponent<Button>().onClick.AddListener(l_shareOnly.ShareVideo);
                return;
            }

            new GameObject("TouchScreen").AddComponent<TouchScreen>();
            GameObject l_demoObject = new GameObject("ForceTouchDemo");
            l_demoObject.SetActive(false);
            ForceTouchDemo l_demo = l_demoObject.AddComponent<ForceTouchDemo>();
            // Each pressure event from the ForceTouch component is passed to the demo's
            // UpdateValue.
            l_demoObject.GetComponent<ForceTouch>().OnTouchPressureEvent.AddListener(l_demo.UpdateValue);
            l_demo.PeekWindow = AddChild(l_demoObject, "PeekWindow").AddComponent<Window>();
            Animator l_peekAnimator = l_demo.PeekWindow.GetComponent<Animator>();
            l_peekAnimator.AddState("HideLoopPanel");
            l_peekAnimator.AddState("ShowLoopPanel");
            l_peekAnimator.AddTransition("HideLoopPanel", "Show", "ShowLoopPanel");
            l_peekAnimator.AddTransition("ShowLoopPanel", "Hide", "HideLoopPanel");
            Fill(l_demo);
            l_demoObject.SetActive(true);
        }
    }
}
