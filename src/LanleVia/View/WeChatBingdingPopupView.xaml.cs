/*
 * Shows a topmost popup for a WeChat binding QR code. The popup closes when its view model reports
 * a done binding or when the close image is clicked. Closing disposes the QR model and then runs
 * the caller's next action.
 */
using LanleVia.ViewModel;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace LanleVia.View
{
    public partial class WeChatBingdingPopupView : Window
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WeChatBingdingPopupView(Action closeNextAction)
        {
            this.InitializeComponent();
            // Stays above other windows, including the login window.
            this.Topmost = true;
            this.CloseNextAction = closeNextAction;
            // A done binding scan closes the popup
            this.DataContext = new WeChatBingdingPopupViewModel(() => this.Dispatcher.Invoke(this.Close));
        }

        /// <summary>
        /// Run once the popup has closed; may be null.
        /// </summary>
        private Action CloseNextAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The QR code's polling stops with the popup, then the caller's action runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Window_Closed(object sender, EventArgs e)
        {
            ((WeChatBingdingPopupViewModel)this.DataContext).WeChatModel.Dispose();
            // Runs only after disposal, so the caller's next step cannot overlap the polling.
            this.CloseNextAction?.Invoke();
        }
    }
}
