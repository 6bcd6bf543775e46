/*
 * Controls browser lifetime events for CefSharp.
 */
using System.Windows;
using CefSharp;

namespace LanleVia.Common
{
    public class LifeSpanHandler : CefSharp.ILifeSpanHandler
    {
        public bool DoClose(IWebBrowser browserControl, IBrowser browser)
        {

            return true;
        }

        public void OnAfterCreated(IWebBrowser browserControl, IBrowser browser)
        {

        }

        public void OnBeforeClose(IWebBrowser browserControl, IBrowser browser)
        {

        }

        /// <summary>
        /// Popups never open a new browser window. An http or https target goes to the system
        /// default handler through LinkUrl, newBrowser stays null, and true cancels the popup.
        /// </summary>
        public bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser)
        {
            FormCommon.LinkUrl(targetUrl);
            newBrowser = null;
            return true;
        }
    }
}
