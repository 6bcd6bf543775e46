using LanleVia.ViewModel;
using LanleVia.WpfThemsHelper;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanleVia.View
{
    public partial class LoginView : Window
    {
        /// <summary>
        /// View model for the current sign-in mode. The mode-specific view models below derive from
        /// or pair with it, so this field can be swapped when the mode changes.
        /// </summary>
        internal LoginViewModel loginviewmodel;

        internal MobilePassWordLoginViewModel mobilePassWordLogin;

        internal MobileCodeLoginViewModel mobileCodeLogin;

        internal NoNetWorkLoginViewModel noNetWorkLogin;

        internal WeChatLoginViewModel weChatLogin;

        /// <summary>
        /// Public so other code can mark a close as user-initiated before the window closes;
        /// Login_Closed can then tell it apart from other closes.
        /// </summary>
        public bool _isManualCloseWindows;

        /// <summary>
        /// One LoginViewModel per byte key. Dictionary keys are unique, so registering the same
        /// mode byte twice throws on Add.
        /// </summary>
        private Dictionary<byte, LoginViewModel> loginModelDictary;

        /// <summary>
        /// Tracks whether a network connection was detected, which decides if offline sign-in
        /// applies.
        /// </summary>
        private bool isHasInternet;

        /// <summary>
        /// Static so one registration serves every LoginView instance. WPF dependency properties
        /// must be registered once per owner type.
        /// </summary>
        public static readonly DependencyProperty TestPasswordProperty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoginView()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DragBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Static because dependency-property change callbacks receive the instance through d
        /// rather than this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnPasswordContentPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Loginviewmodel_UpdatePassWordEvent(string passWord)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NoNetWorkLogin_UpdatePassWordEvent(string passWord)
        {
        }

        /// <summary>
        /// PasswordBox exposes no public selection API, so start and length are applied through
        /// this helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSelection(System.Windows.Controls.PasswordBox passwordBox, int start, int length)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PassWordControl_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PassWordControl_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Shared handler for the mode-switch controls; the sender identifies which sign-in mode
        /// was clicked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateLoginType(object sender, MouseButtonEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Login_Deactivated(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Login_Closed(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Login_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Plain CLR wrapper, so WPF bindings do not go through it.
        /// </summary>
        public string LoginPassword
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
    }
}
