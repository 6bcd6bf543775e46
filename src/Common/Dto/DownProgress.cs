/*
 * Holds the progress state of one download item on top of the inherited download info: percent
 * done, status, failure reason, size and time totals, pause count, and whether it was removed by
 * hand. Several properties are aliases that store nothing of their own.
 */
using System;
using Common.Base.Enums;

namespace Common.Dto
{
    /// <summary>
    /// 下载进度
    /// </summary>
    [Serializable]
    public partial class DownProgress : Model.DownInfoModel
    {
        /// <summary>
        /// 每个下载项的下载百分比
        /// </summary>
        public double Percent { get; set; }

        /// <summary>
        /// 下载状态
        /// </summary>
        public DownIngEnum DownIng { get; set; }

        /// <summary>
        /// 下载中间过程的错误日志
        /// </summary>
        public string FailReason { get; set; }

        /// <summary>
        /// 保存下载的总大小
        /// </summary>
        public long DownSize { get; set; }

        /// <summary>
        /// 保存下载的总时间
        /// </summary>
        public long DownTime { get; set; }

        /// <summary>
        /// 暂停的次数，用于保存统计信息
        /// </summary>
        public int SuspendCount { get; set; }

        /// <summary>
        /// 是否人工直接删除了这个文件的下载（如果是，就不告诉SERVER失败，因为这是人工控制的，不是网络原因）
        /// </summary>
        public bool IsManualRemoveDown { get; set; } = false;

        /// <summary>
        /// 文档下载：课件Id（或“课件Id_MD5”）、百分比、步骤、本地文件、文档包是否已下载
        /// </summary>
        public string CourseWareId { get => CoursewareId; set => CoursewareId = value; }
        /// <summary>
        /// Alias of Percent, so setting Progress to 50 makes Percent read 50 too.
        /// </summary>
        public double Progress { get => Percent; set => Percent = value; }
        /// <summary>
        /// Alias of DownIng; both names share one status value.
        /// </summary>
        public DownIngEnum Step { get => DownIng; set => DownIng = value; }
        /// <summary>
        /// Reads and writes the inherited SaveAddress rather than a separate field.
        /// </summary>
        public string TargetFile { get => SaveAddress; set => SaveAddress = value; }
        /// <summary>
        /// Unlike the aliases above, this has its own storage and starts as false.
        /// </summary>
        public bool IsLoadPackage { get; set; }
    }
}
