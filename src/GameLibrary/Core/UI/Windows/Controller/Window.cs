using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Core.UI.Windows.ViewController;

namespace GameLibrary.Core.UI.Windows.Controller
{
    /// <summary>
    /// A window registered with the window manager: its id and its view.
    /// </summary>
    public sealed class Window
    {
        public Window(WindowId _windowId, WindowViewController _view)
        {
            WindowId = _windowId;
            View = _view;
        }

        public WindowId WindowId { get; private set; }

        public WindowViewController View { get; private set; }

        public bool IsPopup
        {
            get
            {
                return View is PopupWindowViewController;
            }
        }
    }
}
