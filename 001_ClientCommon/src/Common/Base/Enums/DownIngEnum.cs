namespace Common.Base.Enums
{
    /// <summary>
    /// 下载状态
    /// </summary>
    public enum DownIngEnum
    {
        /// <summary>下载中</summary>
        Ing = 1,
        /// <summary>已暂停</summary>
        Ctrled = 2,
        /// <summary>已完成</summary>
        Completed = 3,
        /// <summary>出错</summary>
        Error = 4,
        /// <summary>转码中</summary>
        MPXFZTranCoding = 5,
        /// <summary>开始下载</summary>
        BeginDownloadIng = 6,
        /// <summary>取消下载</summary>
        CancelDownloadIng = 7,
        /// <summary>下载完成</summary>
        FinishDown = 8
    }
}
