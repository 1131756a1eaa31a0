/*
 * Forwards every event to EventTracker unchanged. Initialization marks the addon ready at once and
 * starts a coroutine that checks each frame for a current user. When it finds one, it adds one to
 * TotalSessions and requests a save, then ends, so each app start counts one session.
 */
using System.Collections;
using System.Collections.Generic;
using AnalyticsService;
using GameLibrary.Core.Addons;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.OnLine.Analytics.Addons.Config;
using GameLibrary.OnLine.Analytics.Addons.Interfaces;
using GameLibrary.OnLine.Analytics.SaveGame.Data;

namespace GameLibrary.OnLine.Analytics.Addons
{
    /// <summary>
    /// Passes every analytics event to the analytics service and counts the user's sessions: one
    /// more each time the app starts and a user is loaded.
    /// </summary>
    public sealed class AnalyticsAddon : Addon, IAnalyticsAddon
    {
        public AnalyticsAddon(AnalyticsAddonConfig _config) : base(_config)
        {
            PlugableUserData.RegisterAddonUserData(typeof(AnalyticsAddonUserData));
        }

        public AnalyticsAddonUserData GetUserData()
        {
            UserData l_user = GameApp.Instance.UserMgr.GetCurrentUser;
            // Keyed by the config's AddonName rather than a fixed token, as the other addons use.
            return l_user != null ? l_user.GetAddonData(AddonConfig.AddonName) as AnalyticsAddonUserData : null;
        }

        public void SendEvent(string _eventName, Dictionary<string, object> _params)
        {
            EventTracker.Track(_eventName, _params);
        }

        protected override IEnumerator InitializeImpl(GameApp _theApp)
        {
            IsInitialized = true;
            _theApp.StartCoroutine(CountSession(_theApp));
            yield break;
        }

        private IEnumerator CountSession(GameApp _theApp)
        {
            // Polls once per frame and counts only the first user found. A user loaded later in
            // the same run is not counted.
            while (GetUserData() == null)
            {
                yield return null;
            }
            GetUserData().TotalSessions += 1;
            _theApp.RequestSaveGame(null);
        }
    }
}
