namespace GameLibrary.Core.UI.Windows.Controller
{
    /// <summary>
    /// When a navigation request runs.
    /// </summary>
    public enum NavigationActionPriority
    {
        /// <summary>
        /// At once when the window manager is ready: not inside another navigation and not
        /// loading; otherwise as soon as it is.
        /// </summary>
        ExecuteIfReady = 0
    }
}
