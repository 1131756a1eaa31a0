using System;
using System.Collections;
using GameLibrary.Core.Addons;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.OnLine.Time.Addons.Config;
using GameLibrary.OnLine.Time.SaveGame.Data;
using TimeService;

namespace GameLibrary.OnLine.Time.Addons
{
    /// <summary>
    /// Time from the time server: Now is the last server time plus the unscaled game time since it
    /// was received. Pauses and resumes the game, and counts the current user's played time.
    /// </summary>
    public sealed class TimeManagerBackendAddon : BackendAddon
    {
        public static string ADDON_TOKEN = "TimeManager";

        private float m_receivedAt;
        private int m_pauses;

        public TimeManagerBackendAddon(TimeManagerBackendAddonConfig _config) : base(_config)
        {
            PlugableUserData.RegisterAddonUserData(typeof(TimeManagerAddonUserData));
        }

        public DateTime LastReceivedServerTime { get; private set; }

        public DateTime Now
        {
            get
            {
                return LastReceivedServerTime.AddSeconds(UnityEngine.Time.unscaledTime - m_receivedAt);
            }
        }

        /// <summary>
        /// Stops game time; paired with ResumeGame, the game runs again once every pause is resumed.
        /// </summary>
        public void PauseGame()
        {
            ++m_pauses;
            UnityEngine.Time.timeScale = 0f;
        }

        public void ResumeGame()
        {
            m_pauses = Math.Max(0, m_pauses - 1);
            if (m_pauses == 0)
            {
                UnityEngine.Time.timeScale = 1f;
            }
        }

        protected override IEnumerator InitializeImpl(GameApp _theApp)
        {
            LastReceivedServerTime = TimeServer.GetUtcTime();
            m_receivedAt = UnityEngine.Time.unscaledTime;
            IsInitialized = true;
            _theApp.StartCoroutine(CountPlayedTime(_theApp));
            yield break;
        }

        private IEnumerator CountPlayedTime(GameApp _theApp)
        {
            for (;;)
            {
                UserData l_user = _theApp.UserMgr.GetCurrentUser;
                if (l_user != null)
                {
                    ((TimeManagerAddonUserData)l_user.GetAddonData(ADDON_TOKEN)).TotalPlayedTime += UnityEngine.Time.unscaledDeltaTime;
                }
                yield return null;
            }
        }
    }
}
