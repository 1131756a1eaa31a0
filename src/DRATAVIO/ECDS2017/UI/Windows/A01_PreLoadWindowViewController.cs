/*
 * Runs the preload screen. On show it starts an endless loop that picks a random background
 * texture and a random translated tip. The tip changes every timeForNextTip seconds and the
 * background changes after every tipsPerScreen tips. When given an
 * A01_PreLoadWindowViewConfiguration that asks for substances, it starts loading the next level's
 * substances; once the substance loader reports ready, it calls the configured level loader.
 * ChangeTip reads the m_tips array that DoTranslateImpl fills.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections;
using GameLibrary.Core.Utils;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.MaterialTools;
using TMPro;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Core.UI.Windows.Utils;
using GameLibrary.Core.Utils.CustomYields;
using GameLibrary.Core.App.Utils;

namespace DRATAVIO.ECDS2017.UI.Windows {
    public class A01_PreLoadWindowViewController : LoadingWindowViewController {

        [Header("Loading Screens")]
        public RawImage LoadingScreen;
        public Texture2D[] Screens;

        public TMP_Text LoadingLabel;
        [Header("Tips")]
        public TMP_Text TipText;

        [Header("BETA")]
        public TMP_Text BetaVersionLabel;
        public TMP_Text BetaWarningLabel;

        [Header("Substances and Scene")]
        public SubstanceLoader SubstanceLoader;
        public WaitForNextLevel NextLevelLoader;

        private string[] m_tips;
        /// <summary>
        /// Seconds passed to Wait4SecondsRealtime between tip changes; 5 by default.
        /// </summary>
        public float timeForNextTip = 5.0f;
        /// <summary>
        /// Tips shown per background. With 3, the background changes together with the 3rd, 6th,
        /// 9th tip and so on, plus once when the loop starts.
        /// </summary>
        public int tipsPerScreen = 3;

        protected override void DoTranslateImpl() {
            base.DoTranslateImpl();

            this.m_tips = new string[] {
                m_translationMgr.GetString("STR_LOADING_TIP_1"),
                m_translationMgr.GetString("STR_LOADING_TIP_2"),
                m_translationMgr.GetString("STR_LOADING_TIP_3"),
                m_translationMgr.GetString("STR_LOADING_TIP_4"),
                m_translationMgr.GetString("STR_LOADING_TIP_5"),
                m_translationMgr.GetString("STR_LOADING_TIP_6"),
                m_translationMgr.GetString("STR_LOADING_TIP_7"),
                m_translationMgr.GetString("STR_LOADING_TIP_8")
            };

            LoadingLabel.text = m_translationMgr.GetString("STR_LOADING");
            BetaVersionLabel.text = m_translationMgr.GetString("STR_BETA_HEADER");
            BetaWarningLabel.text = m_translationMgr.GetString("STR_BETA_BODY");
        }

        protected override void DynamicConfigure() {
            base.DynamicConfigure();

            // Without a configuration no substance loading starts.
            if(Configuration == null) {
                return;
            }

            // This is a direct cast, so a WindowConfiguration of any other type throws
            // InvalidCastException here.
            A01_PreLoadWindowViewConfiguration cfg = (A01_PreLoadWindowViewConfiguration)Configuration;

            if(cfg.LoadSubstances4Level) {
                this.StartCoroutine(LoadSubstanceIfNeeded(cfg));
            }
        }

        protected override void OnShow() {
            base.OnShow();
            StartCoroutine(UpdateTips());
        }

        /// <summary>
        /// The handler removes itself from the event before calling LoadNextLevel, so each
        /// subscription triggers the level load once even if the event fires again. It is declared
        /// as null first so the lambda can refer to its own delegate.
        /// </summary>
        private IEnumerator LoadSubstanceIfNeeded(A01_PreLoadWindowViewConfiguration _cfg) {
            UnityEngine.Events.UnityAction onSubstanceReady = null;
            onSubstanceReady = new UnityEngine.Events.UnityAction(() => {
                SubstanceLoader.OnSubstanceReadyEvent.RemoveListener(onSubstanceReady);
                _cfg.NextLevelLoader.LoadNextLevel();
            });

            SubstanceLoader.OnSubstanceReadyEvent.AddListener(onSubstanceReady);

            // The listener is already added, so even a ready event raised during
            // LoadSceneSubstances reaches it; the load request itself comes one frame after the
            // coroutine starts.
            yield return null;
            SubstanceLoader.LoadSceneSubstances(_cfg.NextLevelLoader.LevelIndex);
        }

        private IEnumerator UpdateTips() {
            int tipsChanged = 0;
            ChangeScreen();

            // The loop has no exit, so it runs until the coroutine is stopped or its GameObject is
            // deactivated or destroyed.
            while(true) {
                ChangeTip();
                tipsChanged++;

                if(tipsChanged >= this.tipsPerScreen) {
                    tipsChanged = 0;
                    ChangeScreen();
                }

                yield return new Wait4SecondsRealtime(this.timeForNextTip);
            }
        }

        private void ChangeTip() {
            // Random.Range with int arguments excludes the upper bound, so the index runs from 0
            // to Length-1. The same tip can come up twice in a row, and an empty array throws.
            TipText.text = m_tips[UnityEngine.Random.Range(0, m_tips.Length)];
        }

        private void ChangeScreen() {
            // Uses the same uniform pick over Screens; consecutive picks may repeat.
            LoadingScreen.texture = Screens[UnityEngine.Random.Range(0, Screens.Length)];
        }
    }
}
