using System;
using System.Runtime.ExceptionServices;
using ClientCommon;
using LanleVia.PlayerSDK.Tormezo.openMediaSdk;

namespace LanleVia.PlayerSDK.Tormezo.TormezoSDKCplusplus
{
    public class TormezoSDKCplusplus : PlayerSDKBase
    {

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

        private IntPtr player;

        private int _bitRate;

        private int audioDeviceCount;

        private long duration;

        private bool isOpening;

        private string playToken;

        private bool isDealOpenMedia;

        private TormezoSDKCplusplusDefine.MediaState playStatusType;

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
        /// SDK初始化
        /// </summary>
        public override void InitializeSDK()
        {
        }

        internal static void PrepareSDK()
        {
        }

        public static void SDKInit()
        {

        }



        /// <summary>
        /// Returns 0 for every input; callers treat the value as a status code.
        /// </summary>
        public override int OpenVideo(string vid, int playType, int bitRate, string folder, int videoCurrentPlayDuration, int videoTotalDuration = -1)
        {
            return 0;
        }

        /// <summary>
        /// The out msg is always null and the result always 0, whatever ret is passed.
        /// </summary>
        private int SwitchPlayPlvErrorType(int ret, out string msg)
        {
            msg = null;
            return 0;
        }

        public override int ChangeViedeoRite(int bitRate)
        {
            return 0;

        }



        public override void PauseVideoPlay()
        {

        }



        /// <summary>
        /// 重新开始放视频
        /// </summary>
        public override void ResumeVideoPlay()
        {

        }



        /// <summary>
        /// 获取视频当前播放位置
        /// </summary>
        public override TimeSpan GetVideoCurrentPosition()
        {
            // Yields TimeSpan.Zero, so callers see position 0 regardless of playback.
            return default(TimeSpan);

        }



        /// <summary>
        /// 跳转到指定进度
        /// </summary>
        public override void SetVideoPosition(long time)
        {

        }



        /// <summary>
        /// 设置音量
        /// </summary>
        public override void SetVideoVolume(double vol)
        {

        }



        /// <summary>
        /// 设置快慢速比率
        /// </summary>
        public override void SetVideoSpeedRatio(double speed)
        {

        }



        /// <summary>
        /// 设置跑马灯内容
        /// </summary>
        public override void SetVideoScrollingText(string text)
        {

        }

        /// <summary>
        /// Lets catch blocks in this method handle corrupted-state exceptions such as access
        /// violations. Without this attribute, the runtime on .NET Framework 4 and later would not
        /// deliver them to managed catch blocks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public override void DisposeVideo()
        {

        }



        /// <summary>
        /// 播放状态
        /// </summary>
        private void OnPlayerStateHandler(IntPtr vid, int state, IntPtr data)
        {
        }



        /// <summary>
        /// 播放属性
        /// </summary>
        private void OnPlayerPropertyHandler(IntPtr vid, int property, int format, IntPtr value, IntPtr data)
        {

        }



        /// <summary>
        /// 码率变化
        /// </summary>
        private void OnPlayerRateChangeHandler(IntPtr vid, int inputRate, int realRate, IntPtr data)
        {
        }



        /// <summary>
        /// 播放进度
        /// </summary>
        private void OnPlayerProgressHandler(IntPtr vid, int millisecond, IntPtr data)
        {

        }



        /// <summary>
        /// 音频设备
        /// </summary>
        private void OnPlayerAudioDeviceHandler(IntPtr vid, int count, IntPtr data)
        {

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
