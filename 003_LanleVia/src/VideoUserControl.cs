using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CSkin;
using System.Windows.Controls.Primitives;
using LanleVia.util;
using System.Timers;
using LanleVia.PlayerSDK;
using LanleVia;
using LanleVia.api;
using LanleVia.Http;
using LanleVia.PlayerSDK.Event;
using LanleVia.Common;

namespace LanleVia
{
    public class VideoUserControl
    {
        /// <summary>
        /// The player instance is exposed publicly, so code outside this control can drive the
        /// player directly.
        /// </summary>
        public PlayerSDKBase playerSDK;
        VideoXaml videoXaml;

        /// <summary>
        /// These handlers are public delegate fields, not events, so assigning one replaces
        /// whatever handler was set before instead of adding to it.
        /// </summary>
        public PlayerSDKEvent.OnMediaOpenedHandler OnMediaOpened;

        public PlayerSDKEvent.OnMediaVideoBitrateChangeHandler OnMediaVideoBitrateChanged;

        public PlayerSDKEvent.OnMediaEndedHandler OnMediaEnded;
        private Play playFrm;

        /// <summary>
        /// The scrolling text is handed in at construction; nothing else in this class takes it
        /// later.
        /// </summary>
        public VideoUserControl(String scrollingText)
        {
        }

        public UserControl GetVideoUserControl()
        {
            return null;
        }

        private void Close()
        {
        }

        //设置码率
        public int OnPlayRateChange(int bitRate)
        {
            return 0;
        }

        private PlayerSDKBase GetSDKBase()
        {
            return null;
        }

        public void hidLoading()
        {
        }


        public void showLoading()
        {
        }

        /// <returns>失败返回0</returns>
        public int open(string vid, int playType, int bitRate, string folder, int videoCurrentPlayDuration, int videoTotalDuration = -1)
        {
            return 0;
        }

        public void pause()
        {
        }

        public void play()
        {
        }

        //声音调节
        public void setVolume(Double vol)
        {
        }

        //播放速度调节
        public void setSpeedRatio(Double speed)
        {
        }

        //播放和拖动
        public void setPosition(long time)
        {
        }

        public TimeSpan GetCurPosition()
        {
            // A default TimeSpan is zero, so callers get position 0 from this method.
            return new TimeSpan();
        }

        public void closeWpfControl()
        {
        }

        public UserControl GetLoadVideoControl()
        {
            return null;
        }

        #region 视频播放相关
        private void playWindow_DoubleClick(object sender, EventArgs e)
        {
        }

        //打开视频事件
        private void MediaOpened(TimeSpan durationPositon)
        {
        }

        //视频码率改变事件
        private void MediaVideoBitrateChanged(int bitRate)
        {

        }

        //视频播放结束事件
        private void MediaEnded(object sender, RoutedEventArgs e)
        {
        }
        #endregion
        private void RefreshVideo()
        {
        }
    }
}
