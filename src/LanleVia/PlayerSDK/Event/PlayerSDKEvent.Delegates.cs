using System;

namespace LanleVia.PlayerSDK.Event
{
    public partial class PlayerSDKEvent
    {
        /// <summary>
        /// 媒体已打开
        /// </summary>
        public delegate void OnMediaOpenedHandler(TimeSpan durationPositon);

        /// <summary>
        /// 视频码率改变
        /// </summary>
        public delegate void OnMediaVideoBitrateChangeHandler(int bitRate);

        /// <summary>
        /// 播放结束
        /// </summary>
        public delegate void OnMediaEndedHandler(object sender, EventArgs e);
    }
}
