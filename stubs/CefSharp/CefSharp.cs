// Stand-in for the CefSharp core library (the embedded Chromium browser), which no registry serves here.
// Only the types and members the program uses. There is no renderer and no script engine: a browser keeps
// its address, raises the load events, keeps the objects registered for scripts by name, and records the
// scripts it is asked to run.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CefSharp
{
    public enum CefMenuCommand { }

    [Flags]
    public enum CefEventFlags { }

    public enum CefJsDialogType { }

    public enum WindowOpenDisposition { }

    public enum KeyType { KeyUp }

    public enum CefErrorCode { }

    public interface IContextMenuParams { }
    public interface IRunContextMenuCallback { }
    public interface IJsDialogCallback
    {
        void Continue(bool success, string userInput = "");
    }
    public interface IPopupFeatures { }
    public interface IWindowInfo { }
    public interface IBrowserSettings { }

    public interface IMenuModel
    {
        bool Clear();
    }

    public interface IFrame
    {
        bool IsMain { get; }
        string Url { get; }
        Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl = "about:blank", int startLine = 1, TimeSpan? timeout = null);
    }

    public interface IBrowserHost
    {
        void StartDownload(string url);
    }

    public interface IBrowser
    {
        IFrame MainFrame { get; }
        IBrowserHost GetHost();
    }

    public interface IWebBrowser
    {
        IBrowser GetBrowser();
        void Load(string url);
        IDownloadHandler DownloadHandler { get; set; }
    }

    public interface ILoadHandler
    {
        void OnFrameLoadEnd(IWebBrowser browserControl, FrameLoadEndEventArgs frameLoadEndArgs);
        void OnFrameLoadStart(IWebBrowser browserControl, FrameLoadStartEventArgs frameLoadStartArgs);
        void OnLoadError(IWebBrowser browserControl, LoadErrorEventArgs loadErrorArgs);
        void OnLoadingStateChange(IWebBrowser browserControl, LoadingStateChangedEventArgs loadingStateChangedArgs);
    }

    public interface IContextMenuHandler
    {
        void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model);
        bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags);
        void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame);
        bool RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback);
    }

    public interface IJsDialogHandler
    {
        bool OnJSDialog(IWebBrowser browserControl, IBrowser browser, string originUrl, CefJsDialogType dialogType, string messageText, string defaultPromptText, IJsDialogCallback callback, ref bool suppressMessage);
        bool OnJSBeforeUnload(IWebBrowser browserControl, IBrowser browser, string message, bool isReload, IJsDialogCallback callback);
        void OnResetDialogState(IWebBrowser browserControl, IBrowser browser);
        void OnDialogClosed(IWebBrowser browserControl, IBrowser browser);
    }

    public interface ILifeSpanHandler
    {
        bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser);
        void OnAfterCreated(IWebBrowser browserControl, IBrowser browser);
        bool DoClose(IWebBrowser browserControl, IBrowser browser);
        void OnBeforeClose(IWebBrowser browserControl, IBrowser browser);
    }

    public interface IKeyboardHandler
    {
        bool OnPreKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut);
        bool OnKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey);
    }

    public class DownloadItem
    {
        public string Url { get; set; }
        public override string ToString() { return Url; }
    }

    public interface IBeforeDownloadCallback { }
    public interface IDownloadItemCallback { }

    public interface IDownloadHandler
    {
        void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback);
        void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback);
    }

    public interface IJavascriptCallback
    {
        Task<JavascriptResponse> ExecuteAsync(params object[] parms);
    }

    public class JavascriptResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public object Result { get; set; }
    }

    public class FrameLoadStartEventArgs : EventArgs { }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IFrame frame) { Frame = frame; }
        public IFrame Frame { get; }
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public CefErrorCode ErrorCode { get; }
        public string ErrorText { get; }
        public string FailedUrl { get; }
    }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public LoadingStateChangedEventArgs(IBrowser browser, bool isLoading) { Browser = browser; IsLoading = isLoading; }
        public IBrowser Browser { get; }
        public bool IsLoading { get; }
    }

    public class AddressChangedEventArgs : EventArgs { }

    public class IsBrowserInitializedChangedEventArgs : EventArgs
    {
        public IsBrowserInitializedChangedEventArgs(bool isBrowserInitialized) { IsBrowserInitialized = isBrowserInitialized; }
        public bool IsBrowserInitialized { get; }
    }

    /// <summary>
    /// The part both browser controls share: the address, the page's objects and the scripts run.
    /// </summary>
    public class BrowserCore : IBrowser, IFrame, IBrowserHost
    {
        private readonly IWebBrowser owner;
        private readonly Dictionary<string, object> jsObjects = new Dictionary<string, object>();
        private readonly List<string> scripts = new List<string>();

        public BrowserCore(IWebBrowser owner) { this.owner = owner; }

        public string Url { get; set; }
        public bool IsMain { get { return true; } }
        public IFrame MainFrame { get { return this; } }
        public IBrowserHost GetHost() { return this; }

        /// <summary>The objects registered for the page's scripts, by the name the page uses.</summary>
        public IDictionary<string, object> JsObjects { get { return jsObjects; } }

        /// <summary>The scripts the program asked the page to run, in order.</summary>
        public IList<string> Scripts { get { lock (scripts) return scripts.ToArray(); } }

        public void AddScript(string script) { lock (scripts) scripts.Add(script); }

        public Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl = "about:blank", int startLine = 1, TimeSpan? timeout = null)
        {
            AddScript(script);
            // Always fails with "no script engine". CefSharp runs the script and returns its
            // result.
            return Task.FromResult(new JavascriptResponse { Success = false, Message = "no script engine" });
        }

        public void StartDownload(string url)
        {
            // Only OnBeforeDownload is called, with a null callback. Nothing is fetched and
            // OnDownloadUpdated never fires, unlike CefSharp.
            owner.DownloadHandler?.OnBeforeDownload(owner, this, new DownloadItem { Url = url }, null);
        }
    }

    public static class WebBrowserExtensions
    {
        static BrowserCore Core(IWebBrowser browser) { return (BrowserCore)browser.GetBrowser(); }

        public static IBrowserHost GetBrowserHost(this IWebBrowser browser) { return browser.GetBrowser().GetHost(); }

        /// <summary>
        /// Only records the script. CefSharp runs it in the page.
        /// </summary>
        public static void ExecuteScriptAsync(this IWebBrowser browser, string script) { Core(browser).AddScript(script); }

        public static void ExecuteScriptAsync(this IWebBrowser browser, string methodName, params object[] args)
        {
            Core(browser).AddScript(GetScriptForJavascriptMethodWithArgs(methodName, args));
        }

        public static Task<JavascriptResponse> EvaluateScriptAsync(this IWebBrowser browser, string script, TimeSpan? timeout = null)
        {
            return Core(browser).EvaluateScriptAsync(script, timeout: timeout);
        }

        public static Task<JavascriptResponse> EvaluateScriptAsync(this IWebBrowser browser, string methodName, params object[] args)
        {
            return Core(browser).EvaluateScriptAsync(GetScriptForJavascriptMethodWithArgs(methodName, args));
        }

        /// <summary>
        /// The html is ignored and only url is loaded. CefSharp serves the given HTML at that
        /// address.
        /// </summary>
        public static void LoadHtml(this IWebBrowser browser, string html, string url = "http://rendering/") { browser.Load(url); }

        /// <summary>
        /// Does nothing here. CefSharp opens the DevTools window.
        /// </summary>
        public static void ShowDevTools(this IWebBrowser browser) { }

        public static string GetScriptForJavascriptMethodWithArgs(string methodName, object[] args)
        {
            var parts = new List<string>();
            foreach (var arg in args ?? new object[0])
            {
                if (arg == null) parts.Add("null");
                else if (arg is string s) parts.Add("'" + s.Replace("\\", "\\\\").Replace("'", "\\'") + "'");
                else if (arg is bool b) parts.Add(b ? "true" : "false");
                else parts.Add(Convert.ToString(arg, System.Globalization.CultureInfo.InvariantCulture));
            }
            return methodName + "(" + string.Join(", ", parts) + ");";
        }
    }
}

namespace CefSharp.Internals
{
    /// <summary>A type of the namespace, which the program names in a using directive.</summary>
    public static class JavascriptObjectNames
    {
    }
}
