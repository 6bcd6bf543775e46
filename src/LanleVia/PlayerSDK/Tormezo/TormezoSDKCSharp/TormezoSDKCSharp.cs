/*
 * Plays a locally downloaded mp4 in a WPF MediaElement placed on the player's canvas and keeps
 * watch progress in the shared PlayerSDKValue. InitializeSDK must run first because every other
 * method uses the element it creates. OpenVideo builds the file path, attaches the media events
 * once and calls StartPlayback, which starts a one-second timer. Each tick reads the position on
 * the UI thread, stores it and calls ReportPlayProgress to record progress. The pause, resume,
 * seek, speed and volume methods act on the element directly, and DisposeVideo saves progress,
 * disables the timers and removes the element.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;

namespace LanleVia.PlayerSDK.Tormezo.TormezoSDKCSharp
{
    public class TormezoSDKCSharp : PlayerSDKBase
    {
        public override void InitializeSDK()
        {
            _media = new MediaElement();

            // Play makes the media start as soon as a source loads, and Stop halts it when the
            // element is unloaded.
            _media.LoadedBehavior = MediaState.Play;
            _media.UnloadedBehavior = MediaState.Stop;
            // With scrubbing on, the shown frame updates when the position is changed while
            // paused.
            _media.ScrubbingEnabled = true;

            _player.RectPlayer.Children.Add(_media);

            Canvas.SetLeft(_media, 0);
            Canvas.SetTop(_media, 0);
            // The size is copied from the canvas only here, so a later resize of RectPlayer is not
            // followed.
            _media.Width = _player.RectPlayer.Width;
            _media.Height = _player.RectPlayer.Height;
            _media.Margin = new System.Windows.Thickness(0, 0, 0, 0);
            _media.Stretch = System.Windows.Media.Stretch.Fill;
            // These handlers toggle _isBuffering, which makes the timer tick skip its work.
            _media.BufferingStarted += Media_BufferingStarted;
            _media.BufferingEnded += Media_BufferingEnded;

            _isBuffering = false;


        }

        private async void StartPlayback()
        {
            // The timer is created once and reused, so later calls only restart it; Change(0,
            // 1000) fires at once and then every second.
            if (_timer == null)
            {
                _timer = new Timer(GetVideoCurrentPositionTimer);
            }
            _timer.Change(0, 1000);

            await Task.Delay(10);
            _media.Volume = _globalConfigOld.Volume / 100;
            // Resumes from the saved whole-second progress, e.g. 125 becomes 00:02:05.
            _media.Position = TimeSpan.FromSeconds(_player.PlayerSDKValue.VideoCurrentPlayDuration);
            _media.Play();
            _player.ShowVideoProgress();
        }

        

        /// <summary>
        /// The path is Folder\Download\&lt;first 10 chars of
        /// Vid&gt;\&lt;VideoBitRate[bitRate]&gt;.mp4, e.g. Vid "abcdefghijkl" with entry "720"
        /// gives ...\Download\abcdefghij\720.mp4; a Vid shorter than 10 characters makes Substring
        /// throw.
        /// </summary>
        public override int OpenVideo(string vid, int playType, int bitRate, string folder, int _videoCurrentPlayDuration, int _videoTotalDuration = -1)
        {
            _vid = vid;
            _player.PlayerSDKValue.Vid = vid;
            _bitRate = bitRate;
            _media.Source = new Uri(_player.PlayerSDKValue.Folder + "\\Download\\" + _player.PlayerSDKValue.Vid.Substring(0, 10) + "\\" + _player.VideoBitRate[_bitRate] + ".mp4");
            // The flag makes these handlers subscribe and the monitor timer start only on the
            // first open, so a second open does not add them twice.
            if (!_initVideo)
            {
                _media.MediaOpened += Media_MediaOpened;
                _media.MediaOpening += Media_MediaOpening;
                _media.MediaFailed += Media_MediaFailed;
                _media.MediaEnded += Media_MediaEnded;
                _monitorTimer.Change(0, 1000);
            }

            _initVideo = true;
            IsPlayed = true;


            StartPlayback();
            logger.Debug("打开当前视频 清晰度：" + _player.PlayerSDKValue.PlayerDefinition + " 地址：" + _player.PlayerSDKValue.PlayerAddress);

            return 0;
        }

        public override int ChangeViedeoRite(int bitRate)
        {
            _bitRate = bitRate;
            // Changing Source reloads the file from the start, so the position is kept and put back.
            TimeSpan position = _media.Position;
            _media.Source = new Uri(_player.PlayerSDKValue.Folder + "\\Download\\" + _player.PlayerSDKValue.Vid.Substring(0, 10) + "\\" + _player.VideoBitRate[bitRate] + ".mp4");
            // Uses the TimeSpan overload, so VideoCurrentPlayDuration is left unchanged.
            SetVideoPosition(position);
            logger.Debug("切换视频 清晰度：" + _player.PlayerSDKValue.PlayerDefinition + " 地址：" + _player.PlayerSDKValue.PlayerAddress);
            return 0;
        }

        public override TimeSpan GetVideoCurrentPosition()
        {
            // Returns the value the timer tick stored, so it can be up to about a second old.
            return _player.PlayerSDKValue.CurrentPosition;
        }



        /// <summary>
        /// Runs on a thread-pool thread, so reading the element goes through its Dispatcher.
        /// </summary>
        private void GetVideoCurrentPositionTimer(object obj)
        {
            try
            {
                // While buffering, no position is read and no progress is reported.
                if (_isBuffering)
                {
                    return;
                }
                TimeSpan position = _media.Dispatcher.Invoke(() => _media.Position);
                // State is true only while playing; it is set by ResumeVideoPlay and cleared by
                // PauseVideoPlay and DisposeVideo.
                if (_player.PlayerSDKValue.State)
                {
                    _player.PlayerSDKValue.CurrentPosition = TimeSpan.FromMilliseconds(position.TotalMilliseconds);
                    // Truncates to whole seconds, e.g. 61.8 s is stored as 61.
                    long time = (long)position.TotalSeconds;
                    _player.PlayerSDKValue.VideoCurrentPlayDuration = time;
                    logger.Debug("当前视频总时长" + _player.PlayerSDKValue.VideoTotalDuration + ",当前播放进度" + _player.PlayerSDKValue.VideoCurrentPlayDuration + ",当前观看进度" + _player.PlayerSDKValue.VideoSeekTime);

                    ReportPlayProgress();
                    // A reading of 0 with TimeCount at 0 sets the ChangeVedioRite flag.
                    if (_player.PlayerSDKValue.VideoCurrentPlayDuration == 0)
                    {
                        if (_globalConfigOld.TimeCount == 0)
                        {
                            _globalConfigOld.ChangeVedioRite = true;
                        }
                    }

                }


            }
            catch (Exception e)
            {
                // Catching here keeps an exception on the timer thread from ending the process.
                logger.Error(e.StackTrace);
            }
        }




        // 暂停播放视频
        public override void PauseVideoPlay()
        {
            try
            {
 
                _media.Pause();
                // Clearing State makes the timer tick stop updating progress while paused.
                _player.PlayerSDKValue.State = false;
                logger.Debug("暂停播放视频。");
            }
            catch (Exception e)
            {
                logger.Error("暂停播放视频" + e.StackTrace);
            }
        }

        // 恢复播放视频
        public override void ResumeVideoPlay()
        {

            // _media is null after DisposeVideo, so resuming then does nothing.
            if (_media == null)
            {
                return;
            }

            _media.Play();



            _player.PlayerSDKValue.State = true;


            logger.Debug("恢复播放视频。");
        }

        // 设置视频播放指定位置
        public override void SetVideoPosition(long time)
        {
            try
            {
                 // Converts seconds to milliseconds, e.g. 90 becomes 90000 ms, and stores the same
                 // seconds as progress so the next tick starts from it.
                 _media.Position = TimeSpan.FromMilliseconds(time * 1000);

                _player.PlayerSDKValue.VideoCurrentPlayDuration = time;


            }
            catch (Exception e)
            {
                logger.Error(e.StackTrace);
            }
        }

        private void SetVideoPosition(TimeSpan videoPosition)
        {
            try
            {
                _media.Position = videoPosition;
            }
            catch (Exception e)
            {
                logger.Error(e.StackTrace);
            }
        }

        public override void SetVideoScrollingText(string text)
        {

        }


        // The watched progress last reported as advanced; kept between calls.
        private long progressTime;

        private async void ReportPlayProgress()
        {

                // Runs on every timer tick. Each call records progress with false, and a second
                // record with true is sent only when the seek time has advanced.
                logger.Debug("心跳日志：" + _player.PlayerSDKValue.VideoSeekTime + "/" + _player.PlayerSDKValue.VideoTotalDuration);
                await Task.Delay(10);
                _ = _playerFormModel.RecordPlayProgressAsync(_player.PlayerSDKValue, false);
                // Heartbeat stops once the seek time is within _waitTime of the end, e.g. total
                // 600 and wait 5 turn it off at 596.
                if (_player.PlayerSDKValue.VideoSeekTime > _player.PlayerSDKValue.VideoTotalDuration - _waitTime)
                {

                    _player.IsCurrentHeartbeat = false;

                }

                // Only progress above the last reported value and not past the total is recorded
                // with true, so repeats or backward seeks send nothing extra.
                if (_player.PlayerSDKValue.VideoSeekTime > progressTime && _player.PlayerSDKValue.VideoSeekTime <= _player.PlayerSDKValue.VideoTotalDuration)
                {
                    progressTime = _player.PlayerSDKValue.VideoSeekTime;
    
                    _ = _playerFormModel.RecordPlayProgressAsync(_player.PlayerSDKValue, true);
                }


        }





        private void SetScrollPosition(object obj)
        {

        }
        //设置倍速播放视频   speed  倍速值

        public override void SetVideoSpeedRatio(double speed)
        {
            try
            {
                // The speed is kept in _speed as well as applied to the element.
                _speed = speed;
                logger.Debug("设置倍速播放：" + speed);
                _media.SpeedRatio = speed;

            }
            catch (Exception e)
            {
                logger.Error(e.StackTrace);
            }
        }

        public override void SetVideoVolume(double vol)
        {
            try
            {
                logger.Debug("设置播放器音量：" + vol);

                // Input is on a 0 to 100 scale and the element takes 0 to 1, e.g. 80 becomes 0.8;
                // the raw value is stored.
                _media.Volume = vol / 100;

                _player.PlayerSDKValue.Volume = vol;
            }
            catch (Exception e)
            {
                logger.Error(e.StackTrace);
            }
        }


        // 销毁视频对象
        public override void DisposeVideo()
        {
            // Flags are cleared before saving, so a late timer tick stops updating progress.
            _player.PlayerSDKValue.State = false;
            _player.IsCurrentHeartbeat = false;
            _player.IsPlayed = false;
            // Clamps so the saved progress never exceeds the total, e.g. 610 against 600 is saved
            // as 600.
            if (_player.PlayerSDKValue.VideoCurrentPlayDuration > _player.PlayerSDKValue.VideoTotalDuration)
            {
                _player.PlayerSDKValue.VideoCurrentPlayDuration = _player.PlayerSDKValue.VideoTotalDuration;
            }
            
            
            _ = _playerFormModel.SaveVideoProgressAsync(_player.PlayerSDKValue);

            // Change(-1, -1) disables the timers without disposing them, so StartPlayback can
            // restart _timer later.
            if(_monitorTimer != null)
            _monitorTimer.Change(-1, -1);
            if (_timer != null)
                _timer.Change(-1, -1);
            if (_scrollTimer != null)
                _scrollTimer.Change(-1, -1);
            // The element is removed from the canvas, stopped, unhooked from its buffering events,
            // closed and cleared, so a later open needs InitializeSDK again.
            if (_media != null)
            {
                _player.RectPlayer.Children.Remove(_media);
                _media.Stop();
                _media.BufferingEnded -= Media_BufferingEnded;
                _media.BufferingStarted -= Media_BufferingStarted;
                _media.Close();
                _media = null;
            }
        }

        private void Media_MediaFailed(object sender, System.Windows.ExceptionRoutedEventArgs e)
        {
        }

        private void Media_MediaOpened(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void Media_MediaOpening(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void Media_MediaEnded(object sender, System.Windows.RoutedEventArgs e)
        {
            logger.Debug("视频播放结束");

            // 调用播放器进度更新事件
            _player.UpdateVideoProgress(_player.PlayerSDKValue.VideoTotalDuration, _player.PlayerSDKValue.VideoTotalDuration);
        }

        private void Media_BufferingStarted(object sender, System.Windows.RoutedEventArgs e)
        {
            _isBuffering = true;
        }

        private void Media_BufferingEnded(object sender, System.Windows.RoutedEventArgs e)
        {
            _isBuffering = false;
        }

        /// <summary>
        /// All setup happens in InitializeSDK rather than here.
        /// </summary>
        public TormezoSDKCSharp()
        {
           
        }
    }
}
