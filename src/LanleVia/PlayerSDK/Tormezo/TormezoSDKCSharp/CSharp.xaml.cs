/*
 * Hosts a player web view inside a WPF user control. Once the control is loaded, it builds the SDK
 * object, adds that object's web view to its layout and then calls the caller's completion
 * callback. It also shows or hides a loading overlay from any thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WpfAnimatedGif;

namespace LanleVia.PlayerSDK.Tormezo.TormezoSDKCSharp
{
    /// <summary>
    /// CSharp.xaml 的交互逻辑
    /// </summary>
    public partial class CSharp : UserControl
    {
        String videoScrollingText;
        private PlayerSDKBase playerSDKBase;
        private Action initSDKCompleateAction;
        private Application app;
        /// <summary>
        /// scrollingText must not be null, since Trim is called on it. Blank or whitespace-only
        /// text leaves the scrolling text control's existing value in place.
        /// </summary>
        public CSharp(String scrollingText, Action initSDKCompleate)
        {
            InitializeComponent();
            this.videoScrollingText = scrollingText;
            this.app = Application.Current;
            this.initSDKCompleateAction = initSDKCompleate;
            if (!scrollingText.Trim().Equals(""))
            {
                this.scrollingTextControl1.Text = scrollingText;
            }
            // Setup waits for the Loaded event, so GetSDKBase returns null until the control has
            // been loaded.
            this.Loaded += WindowLoaded;
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            InitSDK();
        }
        /// <summary>
        /// 初始化播单插件对象
        /// </summary>
        private void InitSDK()
        {

            this.Dispatcher.Invoke(() =>
            {
                this.playerSDKBase = new PlayerSDKBase();
                playerSDKBase.InitSDK();

                // 获取webview 控件
                var webview = playerSDKBase.CreateTormezoCSharpWebView();
                webview.VerticalAlignment = VerticalAlignment.Center;
                webview.HorizontalAlignment = HorizontalAlignment.Center;

                this.userControl.AddChild(webview);
            });
            // Dispatcher.Invoke is synchronous, so the callback runs only after the web view has
            // been added to the layout.
            this.initSDKCompleateAction();
        }
        /// <summary>
        /// 获取SDKBase对象
        /// </summary>
        /// <returns></returns>
        public PlayerSDKBase GetSDKBase()
        {
            return this.playerSDKBase;
        }

        public void HidLoading()
        {
            // Invoking through the control's dispatcher lets callers on other threads change the
            // overlay. Hidden keeps the overlay's layout space, unlike Collapsed.
            this.Dispatcher.Invoke(() =>
            {
                this.loadblock.Visibility = Visibility.Hidden;
            });
        }
        public void ShowLoading()
        {
            this.Dispatcher.Invoke(() =>
            {
                this.loadblock.Visibility = Visibility.Visible;
            });
        }
    }
}
