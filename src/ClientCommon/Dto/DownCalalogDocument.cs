using System;
using ClientCommon.ApiDto;

namespace ClientCommon.Dto
{
    /// <summary>
    /// 下载的文档记录（bs_downdocument 表）
    /// </summary>
    public partial class DownCalalogDocument
    {
        /// <summary>
        /// This is the raw id as stored; CoursewareId below is its numeric view. For example,
        /// "12345" gives 12345, while "12a", null and "3000000000" (which overflows int) all give
        /// 0. CourseWare/Courseware and CourseWareId/CoursewareId differ only in letter case, so
        /// keep the exact spelling when renaming or mapping.
        /// </summary>
        public string CourseWareId { get; set; }

        /// <summary>
        /// 课件名称
        /// </summary>
        public string CourseWare { get; set; }

        /// <summary>
        /// 下载时的课件（Status 为下载结果）
        /// </summary>
        public coursewareDto Courseware { get; set; }

        /// <summary>
        /// 数字课件Id，非数字的Id为 0
        /// </summary>
        public int CoursewareId => int.TryParse(CourseWareId, out int id) ? id : 0;

        public string DocName { get; set; }
        public string DocMd5 { get; set; }

        /// <summary>
        /// enmDownDocType
        /// </summary>
        public int DocType { get; set; }

        /// <summary>
        /// DownDocIngStatus
        /// </summary>
        public int Status { get; set; }

        public bool IsCatalog { get; set; }
        public string Url { get; set; }
        public int Step { get; set; }

        /// <summary>
        /// 文档包已下载
        /// </summary>
        public bool IsLoadPackage { get; set; }
        public bool IsLoadCatalogPackage { get; set; }
        public bool IsDownloading { get; set; }

        /// <summary>
        /// 本地文件
        /// </summary>
        public string TargetFile { get; set; }
        public string SetupFile { get; set; }
        public DateTime EditTime { get; set; }
    }

    /// <summary>
    /// 文档下载状态（页面按数字比较）
    /// </summary>
    public enum DownDocIngStatus
    {
        /// <summary>
        /// Status stores these values as plain ints, so the existing numbers must not be renumbered
        /// or reordered.
        /// </summary>
        undone = 0,
        doing = 1,
        done = 2,
        cancel = 3,
        timeout = 4,
        error = 5
    }

    /// <summary>
    /// 下载的文档类型
    /// </summary>
    public enum enmDownDocType
    {
        /// <summary>课件文档</summary>
        CourseFile = 1
    }
}
