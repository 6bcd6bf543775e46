/*
 * CefSharp handlers for an embedded browser. LoadHandler receives every load notification and does
 * nothing with it, and MenuHandler stops the right-click context menu from appearing.
 */
using CefSharp;
using ClientCommon;
using System.Windows;

namespace LanleVia
{
    public class LoadHandler : ILoadHandler
    {
        public LoadHandler()
        {
        }


        public void OnFrameLoadEnd(IWebBrowser browserControl, FrameLoadEndEventArgs frameLoadEndArgs)
        {
        }

        public void OnFrameLoadStart(IWebBrowser browserControl, FrameLoadStartEventArgs frameLoadStartArgs)
        {
        }

        public void OnLoadError(IWebBrowser browserControl, LoadErrorEventArgs loadErrorArgs)
        {
        }

        public void OnLoadingStateChange(IWebBrowser browserControl, LoadingStateChangedEventArgs loadingStateChangedArgs)
        {
        }
    }
    public class MenuHandler : IContextMenuHandler
    {
        void IContextMenuHandler.OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            // Clearing the model removes all default entries, so the menu has nothing to show.
            if (model != null)
            {
                model.Clear();
            }
        }

        /// <summary>
        /// Returning true marks every command as handled, so CEF runs no default action for it.
        /// </summary>
        bool IContextMenuHandler.OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
        {
            return true;
        }

        void IContextMenuHandler.OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
        }

        /// <summary>
        /// Returning true tells CEF that this handler takes over showing the menu. Since nothing is
        /// shown here, no context menu appears.
        /// </summary>
        bool IContextMenuHandler.RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
        {
            return true;
        }
    }
}
