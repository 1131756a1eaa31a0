/*
 * Loads game-balance data once during initialization. The config's TweaksFile names a TextAsset
 * under Resources, and its DataClass names the TweaksData subclass the JSON is read into. The
 * result is then exposed as Data.
 */
using System;
using System.Collections;
using System.Text.Json;
using System.Text.Json.Serialization;
using GameLibrary.Core.Addons;
using GameLibrary.Core.App;
using GameLibrary.Gameplay.Tweaks.Addons.Config;
using UnityEngine;

namespace GameLibrary.Gameplay.Tweaks.Addons
{
    /// <summary>
    /// Holds the game-balance data, read at start-up from the JSON file its config names into the
    /// data class its config names.
    /// </summary>
    public class TweaksBackendAddon : BackendAddon
    {
        public static string ADDON_TOKEN = "Tweaks";

        /// <summary>
        /// IncludeFields lets the JSON fill public fields and not only properties. The converter
        /// lets enum values be written by name.
        /// </summary>
        private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter() }
        };

        public TweaksBackendAddon(TweaksBackendAddonConfig _config) : base(_config)
        {
        }

        public TweaksData Data { get; private set; }

        protected override IEnumerator InitializeImpl(GameApp _theApp)
        {
            TweaksBackendAddonConfig l_config = (TweaksBackendAddonConfig)AddonConfig;
            TextAsset l_file = Resources.Load<TextAsset>(l_config.TweaksFile);
            // Type.GetType is told to throw if DataClass cannot be resolved. The name must be
            // assembly-qualified unless the type sits in the calling assembly or the core library.
            Data = (TweaksData)JsonSerializer.Deserialize(l_file.text, Type.GetType(l_config.DataClass, true), s_options);
            IsInitialized = true;
            yield break;
        }
    }
}
