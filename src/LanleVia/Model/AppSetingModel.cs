using System.Collections.Generic;
using Common.Data;
using Common.Model;
using LanleVia.PlayerSDK.Tormezo;

namespace LanleVia.Model
{
    /// <summary>
    /// 视频下载清晰度
    /// </summary>
    public enum VideoDownLoadBitRateEnum
    {
        /// <summary>
        /// 流畅
        /// </summary>
        Stage = 1,
        /// <summary>
        /// 高清
        /// </summary>
        High = 2
    }

    /// <summary>
    /// 客户端设置：读写当前系统设置（ClientRun.SystemConfig），SetAllValue 保存到本地数据库
    /// </summary>
    public class AppSetingModel
    {
        /// <summary>
        /// Read once when the model is created; every property and SetAllValue work on this
        /// captured value, not on a later ClientRun.SystemConfig.
        /// </summary>
        private SystemConfigModel config = ClientRun.SystemConfig;

        public string UserId { get => config.UserId; set => config.UserId = value; }

        /// <summary>
        /// 视频下载保存目录
        /// </summary>
        public string VideoDownLoadPath { get => config.VideoUrl; set => config.VideoUrl = value; }

        /// <summary>
        /// 讲义下载保存目录
        /// </summary>
        public string HandoutsDownLoadPath { get => config.FileUrl; set => config.FileUrl = value; }

        /// <summary>
        /// 开机启动
        /// </summary>
        public bool IsStartUpAutostarts { get => config.IsStartUp; set => config.IsStartUp = value; }

        /// <summary>
        /// 使用CPU硬解
        /// </summary>
        public bool IsCpuDecode
        {
            // True only for HardwareDecode; any other stored DecodeWay reads as false, and writing
            // false stores SoftDecode.
            get => config.DecodeWay == (int)TormezoEnum.VideoDecodeEnum.HardwareDecode;
            set => config.DecodeWay = (int)(value ? TormezoEnum.VideoDecodeEnum.HardwareDecode : TormezoEnum.VideoDecodeEnum.SoftDecode);
        }

        /// <summary>
        /// 下载完成后提示
        /// </summary>
        public bool IsDownLoadComleteHint { get => config.ShowTip == 1; set => config.ShowTip = value ? 1 : 0; }

        /// <summary>
        /// The cast is not range-checked, so a stored 0 comes back as an undefined enum value.
        /// </summary>
        public VideoDownLoadBitRateEnum VideoDownLoadBitRate { get => (VideoDownLoadBitRateEnum)config.BitRate; set => config.BitRate = (int)value; }

        /// <summary>
        /// 同时下载的视频数
        /// </summary>
        public byte VideoDownLoadNumbers { get => (byte)config.DownCount; set => config.DownCount = value; }

        /// <summary>
        /// 可选的同时下载数
        /// </summary>
        public List<byte> VideoDownLoadNumberList { get; set; } = new List<byte> { 1, 2, 3, 4, 5 };

        public bool IsStartGpuAndOpengl { get => config.IsStartGpuAndOpengl; set => config.IsStartGpuAndOpengl = value; }

        public bool IsStartDriect3d { get => config.IsStartDriect3d; set => config.IsStartDriect3d = value; }

        public bool IsStartFFmepg { get => config.IsStartFFmepg; set => config.IsStartFFmepg = value; }

        /// <summary>
        /// 首次设置：本地数据库中还没有保存过设置
        /// </summary>
        public bool IsFirstforSetting { get; set; } = new SystemConfigSQL().GetModel() == null;

        /// <summary>
        /// 保存全部设置
        /// </summary>
        public void SetAllValue()
        {
            // If Update throws, IsFirstforSetting stays true.
            new SystemConfigSQL().Update(config);
            IsFirstforSetting = false;
        }
    }
}
