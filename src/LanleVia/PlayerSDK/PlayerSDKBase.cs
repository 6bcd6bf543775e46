/*
 * Defines the shared contract for a video player backend. The constructor stores account
 * credentials, decode mode, loading callbacks and watermark text in protected fields, then calls
 * the abstract InitializeSDK so that a subclass can set itself up from them. Subclasses implement
 * playback control (open by vid or local path, bitrate, pause and resume, seek, volume, speed,
 * watermark, dispose). They report results back through public delegate fields.
 */
using LanleVia.PlayerSDK.Event;
using LanleVia.PlayerSDK.Tormezo;
using System;
using static LanleVia.PlayerSDK.Tormezo.TormezoEnum;

namespace LanleVia.PlayerSDK
{
    public abstract class PlayerSDKBase
    {
        protected string polyvuserId;
        protected string polyvsecretkey;
        protected string polyvreadToken;
        protected TormezoEnum.VideoDecodeEnum videoDecode;
        protected int _playType;//0在线视频 1本地视频
        protected string _vid;//0 videoId串多个用"-"分割 k1-k2-k3 =可以注册一个回调函数 当无法播放指定视频的情况会返回下一个视频的id
        protected string videoPath;//视频路径;
        /// <summary>
        /// These are public delegate fields rather than events, so any caller can assign or replace
        /// them. Each stays null until it is assigned, and invoking one while it is null throws
        /// NullReferenceException.
        /// </summary>
        public Event.PlayerSDKEvent.OnMediaOpenedHandler OnMediaOpened;
        public Event.PlayerSDKEvent.OnMediaVideoBitrateChangeHandler OnMediaVideoBitrateChanged;
        public Event.PlayerSDKEvent.OnMediaEndedHandler OnMediaEnded;
        public System.Action OnMediaOpenFailed;
        /// <summary>
        /// Set only by the constructor from its arguments, so each holds whatever the caller
        /// passed, including null.
        /// </summary>
        protected System.Action showLoading;
        protected System.Action hidLoading;
        protected System.Action loadcompleted;
        protected string videoScrollingText;
        /// <summary>
        /// This field is public and writable from outside, and nothing in this base class updates
        /// it.
        /// </summary>
        public long currentPos;
        public bool isPlayRateChanging = false;//倍速播放变化中

        /// <summary>
        /// 视频dsk构造方法
        /// </summary>
        /// <param name="_polyvuserId">保利威apiv2权限管理接口的userID具有全站权限，请避免内嵌到代码或应用中。请登录http://dev.tormezo.net/tool/securityplatform/index.php/player-safe查看userId</param>
        /// <param name="_polyvsecretkey">保利威apiv2权限管理接口的secretkey具有全站权限，请避免内嵌到代码或应用中。请登录http://dev.tormezo.net/tool/securityplatform/index.php/player-safe查看秘钥</param>
        /// <param name="_polyvreadToken">读权限密钥，用于高级防盗链设置读权限，保存于调用方服务器，SDK代码加密动态计算，请避免硬编码在代码或应用中。</param>
        /// <param name="decodeWay">视频解码方式</param>
        /// <param name="_showLoadingAction">开始加载视频时执行的动作</param>
        /// <param name="_hidLoadingAction">加载视频结束隐藏加载动画执行的动作</param>
        /// <param name="_loadcompletedAction">加载成功时执行的动作</param>
        public PlayerSDKBase(string _polyvuserId, string _polyvsecretkey, string _polyvreadToken, int decodeWay, Action _showLoadingAction, Action _hidLoadingAction, Action _loadcompletedAction, string scrollingText)
        {
            // Every field is assigned before the InitializeSDK call at the end of the constructor.
            // Because that call runs from the base constructor, the override executes before the
            // derived class's constructor body. It can therefore rely only on these fields and on
            // derived field initializers.
            polyvuserId = _polyvuserId;
            polyvsecretkey = _polyvsecretkey;
            polyvreadToken = _polyvreadToken;
            // Enum.ToObject does no range check, so decodeWay 1 gives HardwareDecode and 2 gives
            // SoftDecode. Any other number, such as 7, is stored as an undefined VideoDecodeEnum
            // value without an exception.
            videoDecode = TormezoEnum.IntConvertToVideoDecodeEnum<VideoDecodeEnum>(decodeWay);
            showLoading = _showLoadingAction;
            hidLoading = _hidLoadingAction;
            loadcompleted = _loadcompletedAction;
            videoScrollingText = scrollingText;
            //加载sdk初始化
            InitializeSDK();
        }

        /// <summary>
        /// 初始化SDK
        /// </summary>
        public abstract void InitializeSDK();

        /// <summary>
        /// 打开视频
        /// </summary>
        /// <param name="vid">视频vid，或者文件路径</param>
        /// <param name="playType">0在线视频 1本地视频</param>
        /// <param name="bitRate">码率（目前不支持设置码率,调整视频码率，使用ChangeViedeoRite方法）</param>
        /// <param name="folder">播放本地视频时文件夹位置</param>
        /// <param name="videoCurrentPlayDuration">文件播放的持续时长 毫秒(用于打开指定位置视频播放使用)</param>
        public abstract int OpenVideo(string vid, int playType, int bitRate, string folder, int videoCurrentPlayDuration, int videoTotalDuration = -1);

        /// <summary>
        /// 调整视频码率
        /// </summary>
        public abstract int ChangeViedeoRite(int bitRate);

        /// <summary>
        /// 暂停
        /// </summary>
        public abstract void PauseVideoPlay();

        /// <summary>
        /// 继续播放
        /// </summary>
        public abstract void ResumeVideoPlay();

        /// <summary>
        /// 获取当前播放位置
        /// </summary>
        public abstract TimeSpan GetVideoCurrentPosition();

        /// <summary>
        /// 设置视频播放位置
        /// </summary>
        public abstract void SetVideoPosition(long time);

        /// <summary>
        /// 设置音量大小
        /// </summary>
        public abstract void SetVideoVolume(double vol);

        /// <summary>
        /// 设置倍速
        /// </summary>
        public abstract void SetVideoSpeedRatio(double speed);

        /// <summary>
        /// 设置打水印文字
        /// </summary>
        /// <param name="text"></param>
        public abstract void SetVideoScrollingText(string text);

        /// <summary>
        /// 释放视频，释放前停止视频
        /// </summary>
        public abstract void DisposeVideo();

    }
}
