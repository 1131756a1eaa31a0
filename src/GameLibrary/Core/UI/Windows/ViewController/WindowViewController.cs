using GameLibrary.Core.UI.Localization;
using GameLibrary.Core.UI.Windows.Controller;

namespace GameLibrary.Core.UI.Windows.ViewController
{
    /// <summary>
    /// The view of a window. The window manager sets its configuration, then calls
    /// DynamicConfigure, OnPreShow and OnShow when it shows it, OnForeground when a popup above it
    /// closes and OnHide before hiding it. The hooks do nothing here, so overrides may skip the
    /// base call.
    /// </summary>
    public abstract class WindowViewController : LocalizableMonoBehaviour
    {
        /// <summary>
        /// What the window was opened with, or null.
        /// </summary>
        public WindowConfiguration Configuration { get; internal set; }

        public Window Window { get; internal set; }

        protected virtual void DynamicConfigure()
        {
        }

        protected virtual void OnPreShow(bool _forward)
        {
        }

        protected virtual void OnShow()
        {
        }

        protected virtual void OnForeground()
        {
        }

        protected virtual void OnHide()
        {
        }

        internal void CallDynamicConfigure()
        {
            DynamicConfigure();
        }

        internal void CallPreShow(bool _forward)
        {
            OnPreShow(_forward);
        }

        internal void CallShow()
        {
            OnShow();
        }

        internal void CallForeground()
        {
            OnForeground();
        }

        internal void CallHide()
        {
            OnHide();
        }
    }
}
