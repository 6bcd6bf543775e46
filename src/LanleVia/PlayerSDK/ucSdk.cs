using ClientCommon.Dto;
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanleVia.PlayerSDK
{
    /// <summary>
    /// 视频SDK播放视图（VideoXaml.GetViews）：加载提示，载入后通知 SDK 初始化完成
    /// </summary>
    public class ucSdk : UserControl
    {
        /// <summary>
        /// This TextBlock is the whole content, so hiding it leaves the view empty.
        /// </summary>
        private readonly TextBlock loading = new TextBlock { Text = "视频加载中...", HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };

        public ucSdk(PlayerSdkConfigDto playerSdkConfigDto, string scrollingText, Action initSDKCompleate)
        {
            this.Content = loading;
            this.ToolTip = scrollingText;
            // The callback runs on every Loaded, which WPF raises again each time the control is
            // re-added to a tree. A null callback is allowed.
            this.Loaded += (s, e) => initSDKCompleate?.Invoke();
        }

        public void HidLoading()
        {
            // Dispatcher.Invoke lets any thread call this; it blocks until the UI thread has done
            // it.
            this.Dispatcher.Invoke(() => loading.Visibility = Visibility.Hidden);
        }

        public void ShowLoading()
        {
            this.Dispatcher.Invoke(() => loading.Visibility = Visibility.Visible);
        }
    }

    /// <summary>
    /// 视频SDK加载中视图
    /// </summary>
    public class ucSdk_Loading : UserControl
    {
        public ucSdk_Loading()
        {
            this.Content = new TextBlock { Text = "视频加载中...", HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        }
    }
}
