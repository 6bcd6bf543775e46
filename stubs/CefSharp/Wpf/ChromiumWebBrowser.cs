// Stand-in for CefSharp.Wpf.ChromiumWebBrowser: a WPF control that renders nothing (see CefSharp.cs).
using System;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private readonly BrowserCore core;
        private bool initialized;

        public ChromiumWebBrowser()
        {
            core = new BrowserCore(this);
            Loaded += (s, e) =>
            {
                if (!initialized)
                {
                    initialized = true;
                    IsBrowserInitializedChanged?.Invoke(this, new DependencyPropertyChangedEventArgs());
                }
            };
        }

        public event DependencyPropertyChangedEventHandler IsBrowserInitializedChanged;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public IKeyboardHandler KeyboardHandler { get; set; }
        public IDownloadHandler DownloadHandler { get; set; }

        public IBrowser GetBrowser() { return core; }

        public void Load(string url)
        {
            core.Url = url;
            // Raised at once, on the caller's thread, unlike CefSharp.
            FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(core));
        }
    }
}
