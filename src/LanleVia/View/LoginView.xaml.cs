/*
 * A WPF login window with a password mode and an SMS code mode, each backed by its own view model,
 * plus a WeChat QR mode. Window_Loaded builds those view models over the saved users. While
 * offline, it puts the offline view model in the password slot. Switching modes shows one panel
 * and sets the current view model, which receives error text and handles the WeChat sign-in.
 * Password text goes from the view model to the PasswordBox through the LoginPassword dependency
 * property, and back when the box loses focus.
 */
using ClientCommon.Helper;
using Common.Data;
using LanleVia.ViewModel;
using LanleVia.WpfThemsHelper;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanleVia.View
{
    public partial class LoginView : Window
    {
        /// <summary>
        /// The current mode's view model; switching to WeChat leaves it at the mode chosen before.
        /// </summary>
        internal LoginViewModel loginviewmodel;

        internal MobilePassWordLoginViewModel mobilePassWordLogin;

        internal MobileCodeLoginViewModel mobileCodeLogin;

        internal NoNetWorkLoginViewModel noNetWorkLogin;

        internal WeChatViewModel weChatLogin;

        /// <summary>
        /// Set only by the close image here; Login_Closed reads it to tell a close by the user from
        /// any other close.
        /// </summary>
        public bool _isManualCloseWindows;

        /// <summary>
        /// Keyed by the LoginTypeNum value as a byte; only the password and SMS modes are in it,
        /// WeChat is not.
        /// </summary>
        private Dictionary<byte, LoginViewModel> loginModelDictary;

        /// <summary>
        /// Read once at load; a later change of network state does not swap the password mode.
        /// </summary>
        private bool isHasInternet;

        /// <summary>
        /// PasswordBox.Password is not a dependency property and cannot be bound, so this property
        /// carries values to the box through its change callback; default null.
        /// </summary>
        public static readonly DependencyProperty LoginPasswordProperty = DependencyProperty.Register("LoginPassword", typeof(string), typeof(LoginView), new PropertyMetadata(null, OnPasswordContentPropertyChanged));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoginView()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DragBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// One view model per sign-in mode, over the saved users; offline, the password mode is
        /// the offline one. The password mode is shown first, with its captcha.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // GetIsNetworkAvailable tells whether any network interface is up, not whether a
            // server can be reached.
            isHasInternet = NetworkInterface.GetIsNetworkAvailable();
            // The same saved-user list is handed to all three view models.
            var list = new UserDataSQL().GetModelList();
            string machineCode = Utils.GetMachineCode();
            mobilePassWordLogin = new MobilePassWordLoginViewModel(machineCode, list);
            mobilePassWordLogin.UpdatePassWordEvent += MobilePassWordLogin_UpdatePassWordEvent;
            noNetWorkLogin = new NoNetWorkLoginViewModel(machineCode, list);
            noNetWorkLogin.UpdatePassWordEvent += NoNetWorkLogin_UpdatePassWordEvent;
            mobileCodeLogin = new MobileCodeLoginViewModel(machineCode, list);
            loginModelDictary = new Dictionary<byte, LoginViewModel>();
            loginModelDictary.Add((byte)LoginViewModel.LoginTypeNum.手机密码登录, isHasInternet ? mobilePassWordLogin : noNetWorkLogin);
            loginModelDictary.Add((byte)LoginViewModel.LoginTypeNum.短信验证码, mobileCodeLogin);
            PassWordPanel.DataContext = loginModelDictary[(byte)LoginViewModel.LoginTypeNum.手机密码登录];
            CodePanel.DataContext = mobileCodeLogin;
            loginviewmodel = loginModelDictary[(byte)LoginViewModel.LoginTypeNum.手机密码登录];
            // Copies the view model's current password into the box at start.
            LoginPassword = ((MobilePassWordLoginViewModel)loginviewmodel).PassWord;
            // The task is discarded, so loading ends without waiting for the captcha image.
            _ = loginviewmodel.LoadImageCodeImage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Undoes the subscriptions made in Window_Loaded; the SMS view model was given none.
            mobilePassWordLogin.UpdatePassWordEvent -= MobilePassWordLogin_UpdatePassWordEvent;
            noNetWorkLogin.UpdatePassWordEvent -= NoNetWorkLogin_UpdatePassWordEvent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnPasswordContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = (LoginView)d;
            // Null is treated as empty so the comparison and the caret position work.
            string passWord = (string)e.NewValue ?? "";
            // Writing an equal value is skipped, so a value that came from the box itself leaves
            // the caret alone.
            if (view.PassWordControl.Password != passWord)
            {
                view.PassWordControl.Password = passWord;
                // Puts the caret after the last character: for "abc" this is Select(3, 0).
                view.SetSelection(view.PassWordControl, passWord.Length, 0);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MobilePassWordLogin_UpdatePassWordEvent(string passWord)
        {
            LoginPassword = passWord;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NoNetWorkLogin_UpdatePassWordEvent(string passWord)
        {
            LoginPassword = passWord;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSelection(System.Windows.Controls.PasswordBox passwordBox, int start, int length)
        {
            // PasswordBox exposes no public Select, so the non-public instance method is found and
            // called by reflection.
            passwordBox.GetType().GetMethod("Select", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(passwordBox, new object[] { start, length });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PassWordControl_GotFocus(object sender, RoutedEventArgs e)
        {
            ((MobilePassWordLoginViewModel)PassWordPanel.DataContext).PassWordControlFousedEvent();
        }

        /// <summary>
        /// The typed password goes to the view model when the box loses focus (before a click
        /// on the login button runs).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PassWordControl_LostFocus(object sender, RoutedEventArgs e)
        {
            var passWordLogin = (MobilePassWordLoginViewModel)PassWordPanel.DataContext;
            // The password is stored before the view model hears of the focus loss.
            passWordLogin.UpdatePassWord(PassWordControl.Password);
            passWordLogin.PassWordControlLostFousedEvent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateLoginType(object sender, MouseButtonEventArgs e)
        {
            // The clicked element's Tag holds the mode number; for "1" this is 1. Any value other
            // than WeChat must be a key in loginModelDictary.
            byte loginType = Convert.ToByte(((FrameworkElement)sender).Tag);
            // Exactly one of the three panels ends up visible.
            PassWordPanel.Visibility = loginType == (byte)LoginViewModel.LoginTypeNum.手机密码登录 ? Visibility.Visible : Visibility.Collapsed;
            CodePanel.Visibility = loginType == (byte)LoginViewModel.LoginTypeNum.短信验证码 ? Visibility.Visible : Visibility.Collapsed;
            WeChatPanel.Visibility = loginType == (byte)LoginViewModel.LoginTypeNum.微信登录 ? Visibility.Visible : Visibility.Collapsed;
            if (loginType != (byte)LoginViewModel.LoginTypeNum.微信登录)
            {
                loginviewmodel = loginModelDictary[loginType];
                return;
            }
            // The QR code is asked for on the first switch to WeChat; a done scan signs in with
            // its token through the after-login step of the current mode's view model.
            if (weChatLogin == null)
            {
                // InvokeAsync runs the sign-in on the window's UI thread, whatever thread the view
                // model calls back from.
                weChatLogin = new WeChatViewModel(() => Dispatcher.InvokeAsync(async () =>
                {
                    var info = ApiHelper.UserInfo(weChatLogin.Token);
                    // A non-zero code is a failure: its message goes to the current mode's error
                    // text and the window stays open.
                    if (info.Code != 0)
                    {
                        ShowMsg(info.msg);
                        return;
                    }
                    // The user model carries the token, the returned mobile number and the WeChat
                    // type.
                    await loginviewmodel.LoginLaterOperation(this, loginviewmodel.GetUserModel(info.Data, weChatLogin.Token, info.Data.userMobile, null, LoginViewModel.LoginTypeNum.微信登录));
                }));
                // Later switches to WeChat reuse this view model and its QR code.
                WeChatPanel.DataContext = weChatLogin;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Login_Deactivated(object sender, EventArgs e)
        {
            // Activation changes can come before Window_Loaded made the view models
            mobilePassWordLogin?.PassWordControlLostFousedEvent();
            noNetWorkLogin?.PassWordControlLostFousedEvent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _isManualCloseWindows = true;
            Close();
        }

        /// <summary>
        /// Closed by the user (the close image), the program ends, as the login window does;
        /// after a login the main window goes on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Login_Closed(object sender, EventArgs e)
        {
            // Null unless WeChat was chosen at least once.
            weChatLogin?.Dispose();
            if (_isManualCloseWindows)
            {
                // Ends the process at once with exit code 0.
                Environment.Exit(0);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Login_Activated(object sender, EventArgs e)
        {
            // Pairs with Login_Deactivated: when the window comes back with the box still focused,
            // the focused state is raised again.
            if (PassWordControl.IsKeyboardFocused)
            {
                ((MobilePassWordLoginViewModel)PassWordPanel.DataContext).PassWordControlFousedEvent();
            }
        }

        /// <summary>
        /// The login's dialogs (mask, dialog layer, content) are on this window.
        /// </summary>
        internal LoginView MainWindow => this;

        /// <summary>
        /// A message of the current mode (its error text).
        /// </summary>
        internal void ShowMsg(string msg)
        {
            // In WeChat mode this sets the text on the previously chosen mode's view model.
            loginviewmodel.ErrorText = msg;
        }

        public string LoginPassword
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)GetValue(LoginPasswordProperty);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue(LoginPasswordProperty, value);
            }
        }
    }
}
