using System.ComponentModel;

namespace Common.Base.Enums
{
    /// <summary>
    /// 下载状态
    /// </summary>
    public enum DownIngEnum
    {
        /// <summary>下载中</summary>
        [Description("下载中")]
        Ing = 1,
        /// <summary>已暂停</summary>
        [Description("已暂停")]
        Ctrled = 2,
        /// <summary>已完成</summary>
        [Description("已完成")]
        Completed = 3,
        /// <summary>出错</summary>
        [Description("出错")]
        Error = 4,
        /// <summary>转码中</summary>
        [Description("转码中")]
        MPXFZTranCoding = 5,
        /// <summary>开始下载</summary>
        [Description("开始下载")]
        BeginDownloadIng = 6,
        /// <summary>取消下载</summary>
        [Description("取消下载")]
        CancelDownloadIng = 7,
        /// <summary>下载完成</summary>
        [Description("下载完成")]
        FinishDown = 8
    }
}
