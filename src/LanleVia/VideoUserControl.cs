/*
 * Wraps one native player that plays onto a black WinForms panel; the first open call creates it,
 * and it is reused until closeWpfControl disposes it. The player's opened, bitrate, ended and
 * open-failed callbacks are routed through this class to public delegate fields, and its loading
 * callbacks toggle a label on the panel. Pause, play, volume, speed and seek calls do nothing
 * while no player exists, so they only act between open and close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Timers;
using LanleVia.PlayerSDK;
using LanleVia;
using LanleVia.PlayerSDK.Event;
using LanleVia.Common;
using LanleVia.PlayerSDK.Tormezo.TormezoSDKCplusplus;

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

        public Action OnMediaOpenFailed;
        /// <summary>
        /// Set by open from the panel's hosting form. It stays null until then, or when the panel
        /// is not inside a Play form, and in that case double-clicking does nothing.
        /// </summary>
        private Play playFrm;

        private string scrollingText;

        /// <summary>
        /// 播放器窗口（原生播放器在其上播放），双击切换全屏
        /// </summary>
        public System.Windows.Forms.Panel playWindow;

        private System.Windows.Forms.Label loadingLabel;

        /// <summary>
        /// The scrolling text is handed in at construction; nothing else in this class takes it
        /// later.
        /// </summary>
        public VideoUserControl(String scrollingText)
        {
            this.scrollingText = scrollingText;
            playWindow = new System.Windows.Forms.Panel { BackColor = System.Drawing.Color.Black, Dock = System.Windows.Forms.DockStyle.Fill };
            // Hidden at start; only the player's loading callbacks show or hide it.
            loadingLabel = new System.Windows.Forms.Label { Text = "视频加载中...", ForeColor = System.Drawing.Color.White, AutoSize = true, Visible = false, Location = new System.Drawing.Point(20, 140) };
            playWindow.Controls.Add(loadingLabel);
            playWindow.DoubleClick += playWindow_DoubleClick;
        }

        public UserControl GetVideoUserControl()
        {
            return null;
        }

        private void Close()
        {
            // Disposes the player and clears the field, so a second call does nothing and the next
            // open builds a new player.
            if (playerSDK != null)
            {
                playerSDK.DisposeVideo();
                playerSDK = null;
            }
        }

        //设置码率
        public int OnPlayRateChange(int bitRate)
        {
            return 0;
        }

        /// <summary>
        /// 播放器：在播放器窗口上播放的原生播放器
        /// </summary>
        private PlayerSDKBase GetSDKBase()
        {
            if (playerSDK == null)
            {
                // Reading playWindow.Handle creates the panel's window handle if it does not exist
                // yet. The player receives that handle, the configured decode way, the two loading
                // callbacks and the scrolling text.
                playerSDK = new TormezoSDKCplusplus(playWindow.Handle, "", "", "", ClientRun.SystemConfig.DecodeWay, showLoading, hidLoading, null, scrollingText);
                playerSDK.OnMediaOpened = MediaOpened;
                playerSDK.OnMediaVideoBitrateChanged = MediaVideoBitrateChanged;
                playerSDK.OnMediaEnded = MediaEnded;
                // The lambda reads OnMediaOpenFailed when the failure happens, so a handler
                // assigned after the player exists is still called. The other three callbacks get
                // the same effect by going through the private forwarding methods.
                playerSDK.OnMediaOpenFailed = () => OnMediaOpenFailed?.Invoke();
            }
            return playerSDK;
        }

        public void hidLoading()
        {
            ShowLoadingLabel(false);
        }


        public void showLoading()
        {
            ShowLoadingLabel(true);
        }

        private void ShowLoadingLabel(bool visible)
        {
            // BeginInvoke needs a window handle, so before the panel has one the request is
            // dropped. Once it has one, the change is queued to the panel's thread and the call
            // returns at once.
            if (playWindow.IsHandleCreated)
            {
                playWindow.BeginInvoke((Action)(() => loadingLabel.Visible = visible));
            }
        }

        /// <returns>失败返回0</returns>
        public int open(string vid, int playType, int bitRate, string folder, int videoCurrentPlayDuration, int videoTotalDuration = -1)
        {
            playFrm = playWindow.FindForm() as Play;
            // Every argument goes straight to OpenVideo, whose result is returned as is;
            // videoTotalDuration is -1 when the caller omits it.
            return GetSDKBase().OpenVideo(vid, playType, bitRate, folder, videoCurrentPlayDuration, videoTotalDuration);
        }

        public void pause()
        {
            playerSDK?.PauseVideoPlay();
        }

        public void play()
        {
            playerSDK?.ResumeVideoPlay();
        }

        //声音调节
        public void setVolume(Double vol)
        {
            playerSDK?.SetVideoVolume(vol);
        }

        //播放速度调节
        public void setSpeedRatio(Double speed)
        {
            playerSDK?.SetVideoSpeedRatio(speed);
        }

        //播放和拖动
        public void setPosition(long time)
        {
            playerSDK?.SetVideoPosition(time);
        }

        public TimeSpan GetCurPosition()
        {
            // With no player, before open or after close, this reports a zero position rather than
            // failing.
            return playerSDK == null ? new TimeSpan() : playerSDK.GetVideoCurrentPosition();
        }

        public void closeWpfControl()
        {
            Close();
        }

        public UserControl GetLoadVideoControl()
        {
            return null;
        }

        #region 视频播放相关
        private void playWindow_DoubleClick(object sender, EventArgs e)
        {
            if (playFrm != null)
            {
                // Maximized goes back to Normal, while Normal or Minimized both go to Maximized.
                playFrm.WindowState = playFrm.WindowState == System.Windows.Forms.FormWindowState.Maximized ? System.Windows.Forms.FormWindowState.Normal : System.Windows.Forms.FormWindowState.Maximized;
            }
        }

        //打开视频事件
        private void MediaOpened(TimeSpan durationPositon)
        {
            OnMediaOpened?.Invoke(durationPositon);
        }

        //视频码率改变事件
        private void MediaVideoBitrateChanged(int bitRate)
        {
            OnMediaVideoBitrateChanged?.Invoke(bitRate);
        }

        //视频播放结束事件
        private void MediaEnded(object sender, EventArgs e)
        {
            OnMediaEnded?.Invoke(sender, e);
        }
        #endregion
        private void RefreshVideo()
        {
        }
    }
}
