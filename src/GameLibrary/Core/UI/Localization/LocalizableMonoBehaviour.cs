/*
 * Base for behaviours that show translated text: when enabled, it subscribes to the UI addon's
 * translation manager and translates at once. It translates again on each language change and
 * unsubscribes when disabled.
 */
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Addons;
using UnityEngine;

namespace GameLibrary.Core.UI.Localization
{
    /// <summary>
    /// A behaviour with texts: on enable it takes the UI addon's translation manager and runs
    /// DoTranslateImpl, and again on every language change while enabled.
    /// </summary>
    public abstract class LocalizableMonoBehaviour : MonoBehaviour
    {
        protected TranslationManager m_translationMgr;

        /// <summary>
        /// The manager actually subscribed to, kept apart from the protected m_translationMgr so
        /// OnDisable removes the listener from that same manager.
        /// </summary>
        private TranslationManager m_listenedMgr;

        protected virtual void DoTranslateImpl()
        {
        }

        protected virtual void OnEnable()
        {
            // Before the app exists, or after it is destroyed, the behaviour stays unsubscribed
            // and untranslated until it is enabled again.
            if (!GameApp.IsInstanceValid)
            {
                return;
            }
            UIBackendAddon l_uiAddon = GameApp.Instance.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN) as UIBackendAddon;
            if (l_uiAddon != null && l_uiAddon.TranslationMgr != null)
            {
                m_listenedMgr = m_translationMgr = l_uiAddon.TranslationMgr;
                m_listenedMgr.OnChangeTranslationEvent.AddListener(OnChangeTranslationEventHandler);
                DoTranslateImpl();
            }
        }

        protected virtual void OnDisable()
        {
            if (m_listenedMgr != null)
            {
                // Without removing the listener, a disabled behaviour would keep being translated
                // on every language change.
                m_listenedMgr.OnChangeTranslationEvent.RemoveListener(OnChangeTranslationEventHandler);
                m_listenedMgr = null;
            }
            m_translationMgr = null;
        }

        private void OnChangeTranslationEventHandler(TranslationManager _translationMgr)
        {
            m_translationMgr = _translationMgr;
            DoTranslateImpl();
        }
    }
}
