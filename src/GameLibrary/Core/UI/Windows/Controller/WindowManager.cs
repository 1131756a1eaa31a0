using System;
using System.Collections.Generic;
using System.Linq;
using GameLibrary.Core.UI.Localization;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Core.UI.Windows.ViewController;
using UnityEngine;

namespace GameLibrary.Core.UI.Windows.Controller
{
    /// <summary>
    /// Shows the app's windows. Screens form a back stack: the current one is shown and the
    /// previous ones hidden. Popups show over the current screen; when the top one closes, the
    /// window below it gets OnForeground. The loading window shows over everything; while it is
    /// up, and while another navigation runs, requests wait and then run in order.
    /// </summary>
    public class WindowManager
    {
        private readonly TranslationManager m_translationMgr;
        private readonly Dictionary<WindowId, Window> m_windows = new Dictionary<WindowId, Window>();
        private readonly List<Window> m_screens = new List<Window>();
        private readonly List<Window> m_popups = new List<Window>();
        private readonly Queue<Action> m_requests = new Queue<Action>();
        private Window m_loadingWindow;
        private bool m_loadingShown;
        private bool m_busy;

        public WindowManager(TranslationManager _translationMgr)
        {
            m_translationMgr = _translationMgr;
        }

        /// <summary>
        /// The topmost popup, or null.
        /// </summary>
        public Window CurrentPopup
        {
            get
            {
                return m_popups.LastOrDefault();
            }
        }

        public Window CurrentScreen
        {
            get
            {
                return m_screens.LastOrDefault();
            }
        }

        /// <summary>
        /// Registers a window, hidden; a loading window becomes the one ShowLoading drives.
        /// </summary>
        public void RegisterWindow(WindowId _windowId, WindowViewController _view)
        {
            Window l_window = new Window(_windowId, _view);
            _view.Window = l_window;
            _view.gameObject.SetActive(false);
            m_windows[_windowId] = l_window;
            if (_view is LoadingWindowViewController)
            {
                m_loadingWindow = l_window;
            }
        }

        /// <summary>
        /// Opens a screen or a popup with its configuration (null for none). Navigating to the
        /// loading window shows loading with that configuration.
        /// </summary>
        public void NavigateTo(WindowId _windowId, WindowConfiguration _configuration, NavigationActionPriority _priority)
        {
            Request(() => DoNavigateTo(_windowId, _configuration));
        }

        /// <summary>
        /// Closes the top popup or, with none open or when only screens are asked for, returns to
        /// the previous screen.
        /// </summary>
        public void Back(bool _screensOnly, NavigationActionPriority _priority)
        {
            Request(() =>
            {
                if (m_popups.Count > 0 && !_screensOnly)
                {
                    DoClosePopup(CurrentPopup);
                }
                else if (m_screens.Count > 1)
                {
                    CloseAllPopups();
                    Hide(CurrentScreen);
                    m_screens.RemoveAt(m_screens.Count - 1);
                    Show(CurrentScreen, CurrentScreen.View.Configuration, false);
                }
            });
        }

        public void ClosePopup(WindowId _windowId, NavigationActionPriority _priority)
        {
            Request(() => DoClosePopup(m_popups.LastOrDefault(_w => _w.WindowId == _windowId)));
        }

        /// <summary>
        /// Shows the loading window configured with the configuration; when it is already shown
        /// it is only configured again.
        /// </summary>
        public void ShowLoading(WindowConfiguration _configuration)
        {
            if (m_loadingWindow == null)
            {
                return;
            }
            if (m_loadingShown)
            {
                Configure(m_loadingWindow, _configuration);
                return;
            }
            m_loadingShown = true;
            Show(m_loadingWindow, _configuration, true);
        }

        public void HideLoading()
        {
            if (!m_loadingShown)
            {
                return;
            }
            m_loadingShown = false;
            Hide(m_loadingWindow);
            RunRequests();
        }

        private void Request(Action _request)
        {
            m_requests.Enqueue(_request);
            RunRequests();
        }

        private void RunRequests()
        {
            if (m_busy)
            {
                return;
            }
            m_busy = true;
            try
            {
                while (!m_loadingShown && m_requests.Count > 0)
                {
                    m_requests.Dequeue()();
                }
            }
            finally
            {
                m_busy = false;
            }
        }

        private void DoNavigateTo(WindowId _windowId, WindowConfiguration _configuration)
        {
            Window l_window;
            if (!m_windows.TryGetValue(_windowId, out l_window))
            {
                Debug.LogError("[ui] no window " + _windowId);
                return;
            }
            if (l_window == m_loadingWindow)
            {
                ShowLoading(_configuration);
            }
            else if (l_window.IsPopup)
            {
                if (m_popups.Contains(l_window))
                {
                    Configure(l_window, _configuration);
                    l_window.View.CallPreShow(true);
                    return;
                }
                m_popups.Add(l_window);
                Show(l_window, _configuration, true);
            }
            else if (l_window != CurrentScreen)
            {
                CloseAllPopups();
                if (CurrentScreen != null)
                {
                    Hide(CurrentScreen);
                }
                int l_index = m_screens.IndexOf(l_window);
                if (l_index >= 0)
                {
                    m_screens.RemoveRange(l_index + 1, m_screens.Count - l_index - 1);
                    Show(l_window, _configuration, false);
                }
                else
                {
                    m_screens.Add(l_window);
                    Show(l_window, _configuration, true);
                }
            }
        }

        private void DoClosePopup(Window _popup)
        {
            if (_popup == null)
            {
                return;
            }
            bool l_wasTop = _popup == CurrentPopup;
            m_popups.Remove(_popup);
            Hide(_popup);
            Window l_top = CurrentPopup ?? CurrentScreen;
            if (l_wasTop && l_top != null)
            {
                l_top.View.CallForeground();
            }
        }

        private void CloseAllPopups()
        {
            while (m_popups.Count > 0)
            {
                Window l_popup = CurrentPopup;
                m_popups.Remove(l_popup);
                Hide(l_popup);
            }
        }

        private void Configure(Window _window, WindowConfiguration _configuration)
        {
            _window.View.Configuration = _configuration;
            if (_configuration != null)
            {
                _configuration.Translate(m_translationMgr);
            }
            _window.View.gameObject.SetActive(true);
            _window.View.CallDynamicConfigure();
        }

        private void Show(Window _window, WindowConfiguration _configuration, bool _forward)
        {
            Configure(_window, _configuration);
            _window.View.CallPreShow(_forward);
            _window.View.CallShow();
        }

        private void Hide(Window _window)
        {
            _window.View.CallHide();
            _window.View.gameObject.SetActive(false);
        }
    }
}
