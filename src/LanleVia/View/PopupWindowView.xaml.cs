/*
 * A custom popup window whose text, title and buttons come from a PopupWindowViewModel set as its
 * DataContext. One constructor builds a confirm/cancel popup. Another builds a popup with only an
 * OK button. Default title and button texts apply when the caller gives none.
 */
using ClientCommon;
using LanleVia.ViewModel;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;

namespace LanleVia.View
{
    /// <summary>
    /// PopupWindowView.xaml 的交互逻辑
    /// 自定义弹窗窗口
    /// </summary>
    public partial class PopupWindowView : Window
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PopupWindowView()
        {
            // Only loads the XAML; no DataContext is set.
            InitializeComponent();
        }

        /// <summary>
        /// 自定义弹窗构造函数
        /// </summary>
        /// <param name="popupContent">文本</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PopupWindowView(string popupContent, Action _closeAction, Action _okAction, string _title = "温馨提示", string _okButtonContent = "确定", string _cancelButtonContent = "取消")
        {
            InitializeComponent();
            // The cancel path wraps the caller's action and then closes this window. The window
            // closes even when no close action is given.
            DataContext = new PopupWindowViewModel(() => { _closeAction?.Invoke(); Close(); }, _okAction, this)
            {
                IsTitleShow = true,
                Title = _title,
                Content = popupContent,
                OkButtonText = _okButtonContent,
                CancelButtonText = _cancelButtonContent
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PopupWindowView(string popupContent, Action _closeAction, Action _okAction, bool _isContentBold = false, string _title = "温馨提示", string _okButtonContent = "确定", string _cancelButtonContent = "取消")
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PopupWindowView(string popupContent, Action _okAction, string _okButtonContent = "确定", string _title = "温馨提示")
        {
            InitializeComponent();
            // The OK-only variant sets no cancel text.
            DataContext = new PopupWindowViewModel(_okAction, 0, this)
            {
                IsTitleShow = true,
                Title = _title,
                Content = popupContent,
                OkButtonText = _okButtonContent
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PopupWindowView(string popupContent, Action _okAction, byte _countDown, string _okButtonContent = "确定", string _title = "温馨提示")
        {
            InitializeComponent();
        }
    }
}
