/*
 * Wraps a native video engine, reached through the calls in TormezoSDKCplusplusDefine, behind the
 * PlayerSDKBase interface. InitializeSDK initializes the engine once per process and stores the
 * callback delegates and on-screen text settings. OpenVideo creates the native player on first
 * use, registers those delegates and opens the media. From then on, engine callbacks update the
 * shared fields (duration, position, bitrate, state) and raise the base-class events, while the
 * control methods pass the player handle straight to the engine. The delegate fields are filled
 * only in InitializeSDK, so OpenVideo registers whatever they hold at that point.
 */
using System;
using System.Runtime.ExceptionServices;
using ClientCommon;
using LanleVia.PlayerSDK.Tormezo.openMediaSdk;
using SytaVex;

namespace LanleVia.PlayerSDK.Tormezo.TormezoSDKCplusplus
{
    public class TormezoSDKCplusplus : PlayerSDKBase
    {

        /// <summary>
        /// Assigned in the static constructor and shared by every instance for error logging.
        /// </summary>
        private static readonly LogWrite appLog;

        private string viewerId;

        private string viewerName;

        /// <summary>
        /// The callback delegates are held in fields. They must stay referenced for as long as the
        /// engine may call them, or the garbage collector can reclaim them.
        /// </summary>
        private TormezoSDKCplusplusDefine.OnPlayerStateHandler playStateHandler;

        private TormezoSDKCplusplusDefine.OnPlayerPropertyHandler playPropertyHandler;

        private TormezoSDKCplusplusDefine.OnPlayerRateChangeHandler playRateChangeHandler;

        private TormezoSDKCplusplusDefine.OnPlayerProgressHandler playProgressHandler;

        private TormezoSDKCplusplusDefine.OnPlayerAudioDeviceHandler playAudioDeviceHandler;

        /// <summary>
        /// Native player handle; zero means no player exists yet. OpenVideo creates it and
        /// DisposeVideo sets it back to zero, while the control methods pass it to the engine as it
        /// stands.
        /// </summary>
        private IntPtr player;

        private int _bitRate;

        private int audioDeviceCount;

        /// <summary>
        /// Total length in milliseconds, taken either from the caller's total in OpenVideo or from
        /// the engine's duration property callback, whichever was set last.
        /// </summary>
        private long duration;

        /// <summary>
        /// True from the open request until the first Playing or Error state, or an immediate open
        /// failure. It decides whether the loading indicator still needs hiding.
        /// </summary>
        private bool isOpening;

        private string playToken;

        /// <summary>
        /// Makes the open-complete notifications fire only once per OpenVideo call, even though
        /// Playing is reported again after every pause and resume.
        /// </summary>
        private bool isDealOpenMedia;

        private TormezoSDKCplusplusDefine.MediaState playStatusType;

        /// <summary>
        /// Kept as a field so SetVideoScrollingText can change only the text and resend the whole
        /// configuration.
        /// </summary>
        private TormezoSDKCplusplusDefine.OSDConfigInfo osdconfigInfo;

        private TormezoEnum.VideoDriverWayEnum videoDriver;

        /// <summary>
        /// Static, so the SDK init state is shared across all instances rather than tracked per
        /// player.
        /// </summary>
        private static bool sdkInited;

        private System.Windows.Threading.DispatcherObject videoApplication;

        private IntPtr playWindow;

        /// <summary>
        /// oldbitRate and newbitRate hold the bitrate before and after a change request, separate
        /// from _bitRate.
        /// </summary>
        private int oldbitRate;

        private int newbitRate;

        private bool isRestart;

        private static bool isDisposable;

        /// <summary>
        /// 在窗口 playWindow 上播放的播放器
        /// </summary>
        public TormezoSDKCplusplus(IntPtr playWindow, string _polyvuserId, string _polyvsecretkey, string _polyvreadToken, int decodeWay, Action _showLoadingAction, Action _hidLoadingAction, Action _loadcompletedAction, string scrollingText)
            : base(_polyvuserId, _polyvsecretkey, _polyvreadToken, decodeWay, _showLoadingAction, _hidLoadingAction, _loadcompletedAction, scrollingText)
        {
            this.playWindow = playWindow;
        }

        /// <summary>
        /// SDK初始化
        /// </summary>
        public override void InitializeSDK()
        {
            // A failed init returns something other than ErrorNone and leaves the flag false, so
            // the next InitializeSDK call tries again.
            if (!sdkInited)
            {
                sdkInited = TormezoSDKCplusplusDefine.plv_sdk_init(polyvuserId, polyvsecretkey, polyvreadToken) == TormezoSDKCplusplusDefine.ErrorNone;
            }
            // Each assignment creates a delegate instance from a method group. These stored
            // instances are the ones OpenVideo hands to the engine.
            playStateHandler = OnPlayerStateHandler;
            playPropertyHandler = OnPlayerPropertyHandler;
            playRateChangeHandler = OnPlayerRateChangeHandler;
            playProgressHandler = OnPlayerProgressHandler;
            playAudioDeviceHandler = OnPlayerAudioDeviceHandler;
            osdconfigInfo = new TormezoSDKCplusplusDefine.OSDConfigInfo { text = videoScrollingText, fontSize = 16, fontColor = 0xFFFFFFFF };
            playStatusType = TormezoSDKCplusplusDefine.MediaState.Idle;
        }

        internal static void PrepareSDK()
        {
        }

        public static void SDKInit()
        {

        }



        /// <summary>
        /// 打开视频：在线视频 vid 为视频地址，本地视频为 folder 下的文件；失败返回0
        /// </summary>
        public override int OpenVideo(string vid, int playType, int bitRate, string folder, int videoCurrentPlayDuration, int videoTotalDuration = -1)
        {
            _vid = vid;
            _playType = playType;
            _bitRate = bitRate;
            // playType 1 means a local file, so folder "d" and vid "a.mp4" give "d\a.mp4". Any
            // other value uses vid itself as the path.
            videoPath = playType == 1 ? System.IO.Path.Combine(folder, vid) : vid;
            // Seconds to milliseconds, so 90 gives 90000. The long literal keeps the product from
            // overflowing int. A value of zero or less gives 0 until the duration property
            // callback supplies a length.
            duration = videoTotalDuration > 0 ? videoTotalDuration * 1000L : 0;
            // Only the first open creates the player and registers callbacks and OSD. Later opens
            // reuse the same native player.
            if (player == IntPtr.Zero)
            {
                player = TormezoSDKCplusplusDefine.plv_player_create(playWindow);
                TormezoSDKCplusplusDefine.plv_player_set_callbacks(player, playStateHandler, playPropertyHandler, playRateChangeHandler, playProgressHandler, playAudioDeviceHandler, IntPtr.Zero);
                TormezoSDKCplusplusDefine.plv_player_set_osd(player, osdconfigInfo);
            }
            // Both flags are reset before the open call so the next Playing state is treated as
            // completing this open.
            isOpening = true;
            isDealOpenMedia = false;
            showLoading?.Invoke();
            int ret = TormezoSDKCplusplusDefine.plv_player_open(player, vid, videoPath, bitRate, videoCurrentPlayDuration);
            // A nonzero code ends the open at once: hide loading, log and return 0. A return of 1
            // only means the request was accepted, and completion arrives later as a Playing
            // state.
            if (ret != TormezoSDKCplusplusDefine.ErrorNone)
            {
                isOpening = false;
                hidLoading?.Invoke();
                SwitchPlayPlvErrorType(ret, out string msg);
                appLog.Error("打开视频失败：" + msg + " " + videoPath);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 播放器错误码的说明
        /// </summary>
        private int SwitchPlayPlvErrorType(int ret, out string msg)
        {
            // Only the message is used by OpenVideo. The code is returned unchanged, so an unknown
            // code such as 7 gives the generic message with "(7)" appended.
            switch (ret)
            {
                case TormezoSDKCplusplusDefine.ErrorNotInited: msg = "播放器未初始化"; break;
                case TormezoSDKCplusplusDefine.ErrorNoPlayer: msg = "播放器不存在"; break;
                case TormezoSDKCplusplusDefine.ErrorOpenFailed: msg = "视频打开失败"; break;
                default: msg = "播放失败(" + ret + ")"; break;
            }
            return ret;
        }

        public override int ChangeViedeoRite(int bitRate)
        {
            // _bitRate is not changed here. It changes only when the engine reports the applied
            // rate in OnPlayerRateChangeHandler. The engine's result code is returned as is.
            oldbitRate = _bitRate;
            newbitRate = bitRate;
            return TormezoSDKCplusplusDefine.plv_player_set_bitrate(player, bitRate);
        }



        public override void PauseVideoPlay()
        {
            TormezoSDKCplusplusDefine.plv_player_pause(player);
        }



        /// <summary>
        /// 重新开始放视频
        /// </summary>
        public override void ResumeVideoPlay()
        {
            TormezoSDKCplusplusDefine.plv_player_play(player);
        }



        /// <summary>
        /// 获取视频当前播放位置
        /// </summary>
        public override TimeSpan GetVideoCurrentPosition()
        {
            // currentPos is in milliseconds and is updated by the progress callback and by
            // SetVideoPosition.
            return TimeSpan.FromMilliseconds(currentPos);
        }



        /// <summary>
        /// 跳转到指定进度
        /// </summary>
        public override void SetVideoPosition(long time)
        {
            // 单位为秒
            currentPos = time * 1000;
            // The seconds are converted first, so 12 becomes 12000. Because currentPos is set
            // before the seek, GetVideoCurrentPosition shows the target until the next progress
            // callback.
            TormezoSDKCplusplusDefine.plv_player_seek(player, currentPos);
        }



        /// <summary>
        /// 设置音量
        /// </summary>
        public override void SetVideoVolume(double vol)
        {
            // The cast truncates, so 49.9 becomes 49.
            TormezoSDKCplusplusDefine.plv_player_set_volume(player, (int)vol);
        }



        /// <summary>
        /// 设置快慢速比率
        /// </summary>
        public override void SetVideoSpeedRatio(double speed)
        {
            // The flag is true only while the engine call runs, and false again once it returns.
            isPlayRateChanging = true;
            TormezoSDKCplusplusDefine.plv_player_set_speed(player, speed);
            isPlayRateChanging = false;
        }



        /// <summary>
        /// 设置跑马灯内容
        /// </summary>
        public override void SetVideoScrollingText(string text)
        {
            videoScrollingText = text;
            osdconfigInfo.text = text;
            TormezoSDKCplusplusDefine.plv_player_set_osd(player, osdconfigInfo);
        }

        /// <summary>
        /// Lets catch blocks in this method handle corrupted-state exceptions such as access
        /// violations. Without this attribute, the runtime on .NET Framework 4 and later would not
        /// deliver them to managed catch blocks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public override void DisposeVideo()
        {
            try
            {
                // Guarded so the engine is destroyed only once. Clearing the handle makes a later
                // OpenVideo create a new player.
                if (player != IntPtr.Zero)
                {
                    TormezoSDKCplusplusDefine.plv_player_pause(player);
                    TormezoSDKCplusplusDefine.plv_player_destroy(player);
                    player = IntPtr.Zero;
                }
                // Static, so setting it here is seen by every instance, and it is set even when no
                // player existed.
                isDisposable = true;
            }
            catch (Exception ex)
            {
                appLog.Error("释放视频失败：" + ex.Message);
            }
        }



        /// <summary>
        /// 播放状态
        /// </summary>
        private void OnPlayerStateHandler(IntPtr vid, int state, IntPtr data)
        {
            // The raw int is cast and stored as is. States not handled in the switch are recorded
            // but trigger nothing.
            playStatusType = (TormezoSDKCplusplusDefine.MediaState)state;
            switch (playStatusType)
            {
                case TormezoSDKCplusplusDefine.MediaState.Playing:
                    // Hides loading on the first Playing state after an open, then fires
                    // loadcompleted and OnMediaOpened once. OnMediaOpened receives whatever
                    // duration is known at that moment, which is 0 if neither source has supplied
                    // one.
                    if (isOpening)
                    {
                        isOpening = false;
                        hidLoading?.Invoke();
                    }
                    if (!isDealOpenMedia)
                    {
                        isDealOpenMedia = true;
                        loadcompleted?.Invoke();
                        OnMediaOpened?.Invoke(TimeSpan.FromMilliseconds(duration));
                    }
                    break;
                case TormezoSDKCplusplusDefine.MediaState.Ended:
                    OnMediaEnded?.Invoke(this, EventArgs.Empty);
                    break;
                // The open-failed event fires only if the open never reached Playing. Errors after
                // that are only logged.
                case TormezoSDKCplusplusDefine.MediaState.Error:
                    isOpening = false;
                    hidLoading?.Invoke();
                    appLog.Error("视频播放出错：" + videoPath);
                    if (!isDealOpenMedia)
                    {
                        OnMediaOpenFailed?.Invoke();
                    }
                    break;
            }
        }



        /// <summary>
        /// 播放属性
        /// </summary>
        private void OnPlayerPropertyHandler(IntPtr vid, int property, int format, IntPtr value, IntPtr data)
        {
            // Other properties are ignored. The value pointer itself is read as the number of
            // milliseconds, not dereferenced.
            if (property == TormezoSDKCplusplusDefine.PropertyDuration)
            {
                duration = value.ToInt64();
            }
        }



        /// <summary>
        /// 码率变化
        /// </summary>
        private void OnPlayerRateChangeHandler(IntPtr vid, int inputRate, int realRate, IntPtr data)
        {
            // The rate the engine actually applied, not the requested inputRate, becomes the
            // current bitrate and is passed to listeners.
            _bitRate = realRate;
            OnMediaVideoBitrateChanged?.Invoke(realRate);
        }



        /// <summary>
        /// 播放进度
        /// </summary>
        private void OnPlayerProgressHandler(IntPtr vid, int millisecond, IntPtr data)
        {
            // Milliseconds, which is the unit GetVideoCurrentPosition reads.
            currentPos = millisecond;
        }



        /// <summary>
        /// 音频设备
        /// </summary>
        private void OnPlayerAudioDeviceHandler(IntPtr vid, int count, IntPtr data)
        {
            // Stored only. Nothing here acts on the count.
            audioDeviceCount = count;
        }

        /// <summary>
        /// Runs once per AppDomain before first use. PrepareSDK is called before appLog is
        /// assigned, so PrepareSDK must not log through appLog. isDisposable is static, so it is
        /// shared by every player instance.
        /// </summary>
        static TormezoSDKCplusplus()
        {
            PrepareSDK();
            appLog = new LogWrite();
            isDisposable = false;
        }
    }
}
