/*
 * Builds every configured addon and gives each backend addon a new data block when the loaded app
 * data has none under its name. App data is read from app.json before any addon exists, so a block
 * that was already saved keeps its values. Addons are then initialised, and later found by config
 * name and type through GetAddon. Each addon is deinitialised when the app object is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Config;
using GameLibrary.Core.Addons.Data;
using GameLibrary.Core.AppSettings;
using GameLibrary.Core.SaveGame;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Core.Utils;
using UnityEngine;
using UnityEngine.Events;

namespace GameLibrary.Core.App
{
    /// <summary>
    /// The app: kept across levels, it builds an addon from each config, initialises them ring by
    /// ring (lower rings first) as coroutines on itself and raises OnAppReadyEvent once all are
    /// done. It holds the app data and the user manager and saves both on request.
    /// </summary>
    public class GameApp : Singleton<GameApp>
    {
        [Serializable]
        public class AppReadyEvent : UnityEvent
        {
        }

        private const string APP_DATA_FILE = "app.json";

        public List<AddonConfig> AddonConfigs = new List<AddonConfig>();

        /// <summary>
        /// Full name of the app-data class the game uses; the plain AppData when empty.
        /// </summary>
        public string AppDataClass;

        public AppReadyEvent OnAppReadyEvent = new AppReadyEvent();

        private readonly List<Addon> m_addons = new List<Addon>();

        public UserManager UserMgr { get; private set; } = new UserManager();

        public AppData AppData { get; private set; }

        public T GetAddon<T>(string _token) where T : class
        {
            // Both the name and the type must match; with no match the result is null.
            return m_addons.FirstOrDefault(_a => _a.AddonConfig.AddonName == _token && _a is T) as T;
        }

        public IEnumerable<T> GetAddons<T>() where T : class
        {
            return m_addons.OfType<T>();
        }

        /// <summary>
        /// Writes only the user file, not app data. The callback, when given, is told true once
        /// that write has returned.
        /// </summary>
        public void RequestSaveGame(Action<bool> _onSaved)
        {
            UserMgr.SaveUser();
            if (_onSaved != null)
            {
                _onSaved(true);
            }
        }

        public void RequestSaveAppData()
        {
            SaveFile.Write(APP_DATA_FILE, AppData);
        }

        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }

        private void Start()
        {
            StartCoroutine(InitializeAddons());
        }

        private IEnumerator InitializeAddons()
        {
            // A saved file takes precedence over AppDataClass: the class named there is built only
            // when no app data was saved.
            AppData = SaveFile.Read<AppData>(APP_DATA_FILE);
            if (AppData == null)
            {
                // Type.GetType with true throws when the name cannot be resolved, which stops
                // initialisation before any addon is built.
                AppData = string.IsNullOrEmpty(AppDataClass) ? new AppData() : (AppData)Activator.CreateInstance(Type.GetType(AppDataClass, true));
            }

            foreach (AddonConfig l_config in AddonConfigs)
            {
                Addon l_addon = l_config.CreateAddon();
                m_addons.Add(l_addon);
                BackendAddon l_backend = l_addon as BackendAddon;
                if (l_backend != null && AppData.GetAddonData(l_config.AddonName) == null)
                {
                    AddonData l_data = l_backend.CreateAddonData();
                    if (l_data != null)
                    {
                        AppData.AddonsData[l_config.AddonName] = l_data;
                    }
                }
            }

            // Example: rings 2, 1, 2 give the order 1 then 2. All addons of one ring start
            // together, and the next ring starts only after every coroutine of this ring has
            // finished.
            foreach (int l_ring in m_addons.Select(_a => _a.AddonConfig.Ring).Distinct().OrderBy(_r => _r).ToList())
            {
                List<Addon> l_ringAddons = m_addons.Where(_a => _a.AddonConfig.Ring == l_ring).ToList();
                List<Coroutine> l_running = l_ringAddons.Select(_a => StartCoroutine(_a.Initialize(this))).ToList();
                foreach (Coroutine l_coroutine in l_running)
                {
                    yield return l_coroutine;
                }
                foreach (Addon l_addon in l_ringAddons)
                {
                    // IsInitialized is only logged here: an addon whose coroutine ended without
                    // setting it still lets the next ring start.
                    Debug.Log("[app] addon " + l_addon.AddonConfig.AddonName + " (" + l_addon.GetType().Name + ") initialized: " + l_addon.IsInitialized);
                }
            }

            Debug.Log("[app] ready");
            OnAppReadyEvent.Invoke();
        }

        protected override void OnDestroy()
        {
            foreach (Addon l_addon in m_addons)
            {
                l_addon.Deinitialize();
            }
            base.OnDestroy();
        }
    }
}
