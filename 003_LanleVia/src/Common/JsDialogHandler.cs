using CefSharp;
using CefSharp.Wpf;
using System.Windows;

namespace LanleVia.Common
{
    /// <summary>
    /// CefSharp script-dialog handler; returning true from these callbacks tells the browser the
    /// dialog is handled here.
    /// </summary>
    public class JsDialogHandler : CefSharp.IJsDialogHandler
    {
        /// <summary>
        /// Returning true without calling callback leaves the before-unload prompt unshown.
        /// </summary>
        public bool OnBeforeUnloadDialog(IWebBrowser chromiumWebBrowser, IBrowser browser, string messageText, bool isReload, IJsDialogCallback callback)
        {

            return true;
        }

        public void OnDialogClosed(IWebBrowser browserControl, IBrowser browser)
        {

        }

        public bool OnJSBeforeUnload(IWebBrowser browserControl, IBrowser browser, string message, bool isReload, IJsDialogCallback callback)
        {
            return true;
        }

        /// <summary>
        /// alert, confirm and prompt are reported as handled and no dialog is shown.
        /// </summary>
        public bool OnJSDialog(IWebBrowser browserControl, IBrowser browser, string originUrl, CefJsDialogType dialogType, string messageText, string defaultPromptText, IJsDialogCallback callback, ref bool suppressMessage)
        {


            return true;
        }

        public void OnResetDialogState(IWebBrowser browserControl, IBrowser browser)
        {

        }
    }
}
