using GameLibrary.Core.UI.Localization;
using GameLibrary.Core.UI.Windows.Database;
using UnityEngine;

namespace GameLibrary.Core.UI.Windows.ViewController
{
    /// <summary>
    /// What a window is opened with. Its texts are translated before the window reads them, and
    /// again on every language change.
    /// </summary>
    public class WindowConfiguration : ScriptableObject
    {
        public WindowContext Context;

        protected TranslationManager m_translationMgr;

        public WindowConfiguration()
        {
        }

        protected virtual void DoTranslateImpl()
        {
        }

        internal void Translate(TranslationManager _translationMgr)
        {
            if (m_translationMgr != _translationMgr)
            {
                m_translationMgr = _translationMgr;
                m_translationMgr.OnChangeTranslationEvent.AddListener(OnChangeTranslationEventHandler);
            }
            DoTranslateImpl();
        }

        private void OnChangeTranslationEventHandler(TranslationManager _translationMgr)
        {
            if (_translationMgr == m_translationMgr)
            {
                DoTranslateImpl();
            }
        }
    }
}
