using Common.Base.Enums;

namespace Common.Dto
{
    /// <summary>
    /// The names the download page's bridge (JsDownVideoEvent) reads a progress row by.
    /// </summary>
    public partial class DownProgress
    {
        /// <summary>
        /// 课件Id（同 CoursewareId）
        /// </summary>
        public string CourseWareID { get => CoursewareId; set => CoursewareId = value; }

        /// <summary>
        /// 文件总大小（同 Size）
        /// </summary>
        public long TotalFileSize { get => Size; set => Size = value; }

        /// <summary>
        /// 已下载大小（同 DownSize）
        /// </summary>
        public long ReceivedBytesSize { get => DownSize; set => DownSize = value; }

        /// <summary>
        /// 下载状态（同 DownIng）
        /// </summary>
        public DownIngEnum TransStatus { get => DownIng; set => DownIng = value; }

        /// <summary>
        /// 转码进度
        /// </summary>
        public double TransNumber { get; set; }
    }
}
