using CefSharp;
using CefSharp.Wpf;
using System.Windows;

namespace LanleVia.Common
{
    /// <summary>
    /// CefSharp script-dialog handler; returning true from these callbacks tells the browser the
    /// dialog is handled here, and each one answers through its callback at once.
    /// </summary>
    public class JsDialogHandler : CefSharp.IJsDialogHandler
    {
        /// <summary>
        /// The before-unload prompt is not shown; the page is let go at once.
        /// </summary>
        public bool OnBeforeUnloadDialog(IWebBrowser chromiumWebBrowser, IBrowser browser, string messageText, bool isReload, IJsDialogCallback callback)
        {
            callback.Continue(true);
            return true;
        }

        public void OnDialogClosed(IWebBrowser browserControl, IBrowser browser)
        {

        }

        public bool OnJSBeforeUnload(IWebBrowser browserControl, IBrowser browser, string message, bool isReload, IJsDialogCallback callback)
        {
            callback.Continue(true);
            return true;
        }

        /// <summary>
        /// alert, confirm and prompt are reported as handled and no dialog is shown: each is
        /// answered as with OK, a prompt with its default text.
        /// </summary>
        public bool OnJSDialog(IWebBrowser browserControl, IBrowser browser, string originUrl, CefJsDialogType dialogType, string messageText, string defaultPromptText, IJsDialogCallback callback, ref bool suppressMessage)
        {
            callback.Continue(true, defaultPromptText);

            return true;
        }

        public void OnResetDialogState(IWebBrowser browserControl, IBrowser browser)
        {

        }
    }
}
