// Stand-in for CefSharp.WinForms.ChromiumWebBrowser: a plain Control that renders nothing (see CefSharp.cs).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private readonly BrowserCore core;
        private string pendingAddress;

        public ChromiumWebBrowser(string address = "")
        {
            core = new BrowserCore(this);
            pendingAddress = address;
        }

        public string Address { get; private set; }
        public bool IsBrowserInitialized { get; private set; }

        public event EventHandler<IsBrowserInitializedChangedEventArgs> IsBrowserInitializedChanged;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler<LoadErrorEventArgs> LoadError;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
        public event EventHandler<AddressChangedEventArgs> AddressChanged;

        public ILoadHandler LoadHandler { get; set; }
        public IContextMenuHandler MenuHandler { get; set; }
        public IJsDialogHandler JsDialogHandler { get; set; }
        public ILifeSpanHandler LifeSpanHandler { get; set; }
        public IDownloadHandler DownloadHandler { get; set; }

        /// <summary>The objects registered for the page's scripts, by name.</summary>
        public IDictionary<string, object> JsObjects { get { return core.JsObjects; } }

        /// <summary>The scripts the program asked the page to run.</summary>
        public IList<string> Scripts { get { return core.Scripts; } }

        /// <summary>
        /// This stub returns the core even before the browser is initialized; CefSharp throws
        /// there.
        /// </summary>
        public IBrowser GetBrowser() { return core; }

        public void RegisterJsObject(string name, object objectToBind)
        {
            core.JsObjects[name] = objectToBind;
        }

        public void Load(string url)
        {
            if (!IsBrowserInitialized)
            {
                pendingAddress = url;
                return;
            }
            // Like the real browser, the load events come from a thread of the browser's own.
            ThreadPool.QueueUserWorkItem(_ => Navigate(url));
        }

        public void Reload()
        {
            Load(Address);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (IsBrowserInitialized)
            {
                return;
            }
            IsBrowserInitialized = true;
            string address = pendingAddress;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                IsBrowserInitializedChanged?.Invoke(this, new IsBrowserInitializedChangedEventArgs(true));
                if (!string.IsNullOrEmpty(address))
                {
                    Navigate(address);
                }
            });
        }

        /// <summary>
        /// Every load here succeeds and LoadError is never raised, while CefSharp raises LoadError
        /// when a load fails.
        /// </summary>
        private void Navigate(string url)
        {
            lock (core)
            {
                if (IsDisposed)
                {
                    return;
                }
                LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(core, true));
                LoadHandler?.OnLoadingStateChange(this, new LoadingStateChangedEventArgs(core, true));
                Address = url;
                core.Url = url;
                AddressChanged?.Invoke(this, new AddressChangedEventArgs());
                LoadHandler?.OnFrameLoadStart(this, new FrameLoadStartEventArgs());
                FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(core));
                LoadHandler?.OnFrameLoadEnd(this, new FrameLoadEndEventArgs(core));
                LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(core, false));
                LoadHandler?.OnLoadingStateChange(this, new LoadingStateChangedEventArgs(core, false));
            }
        }
    }
}
