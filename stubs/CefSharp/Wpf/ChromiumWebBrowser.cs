// Stand-in for CefSharp.Wpf.ChromiumWebBrowser: a WPF control that renders nothing (see CefSharp.cs).
using System;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private readonly BrowserCore core;

        public ChromiumWebBrowser()
        {
            core = new BrowserCore(this);
            Loaded += (s, e) =>
            {
                if (!IsBrowserInitialized)
                {
                    IsBrowserInitialized = true;
                    IsBrowserInitializedChanged?.Invoke(this, new DependencyPropertyChangedEventArgs());
                }
            };
        }

        public string Address { get; private set; }
        public bool IsBrowserInitialized { get; private set; }
        public bool IsLoading { get; private set; }

        public event DependencyPropertyChangedEventHandler IsBrowserInitializedChanged;
        public event EventHandler<FrameLoadStartEventArgs> FrameLoadStart;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler<LoadErrorEventArgs> LoadError;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
        public event EventHandler<AddressChangedEventArgs> AddressChanged;

        public ILoadHandler LoadHandler { get; set; }
        public IContextMenuHandler MenuHandler { get; set; }
        public IJsDialogHandler JsDialogHandler { get; set; }
        public ILifeSpanHandler LifeSpanHandler { get; set; }
        public IKeyboardHandler KeyboardHandler { get; set; }
        public IDownloadHandler DownloadHandler { get; set; }

        public IBrowser GetBrowser() { return core; }

        public void Load(string url)
        {
            IsLoading = true;
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(core, true));
            Address = url;
            core.Url = url;
            AddressChanged?.Invoke(this, new AddressChangedEventArgs(core, url));
            FrameLoadStart?.Invoke(this, new FrameLoadStartEventArgs(core, core));
            FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(core, core, 200));
            IsLoading = false;
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(core, false));
        }

        public void Dispose() { }
    }
}
