/*
 * Plain data holders for courseware files. One type describes a single file: its address, type,
 * MD5 value and download state. Another groups lists of per-catalog files under a catalog name.
 * None of them hold logic or share state.
 */
using System;
using System.Collections.Generic;

namespace ClientCommon.Dto
{
    /// <summary>
    /// 课件文件
    /// </summary>
    public class CourseWareDocument
    {
        public string CourseWareName { get; set; }
        public string CourseWareId { get; set; }
        /// <summary>
        /// 下载状态
        /// </summary>
        public int DownStatus { get; set; }

        public string DocumentUrl { get; set; }
        public string DocumentType { get; set; }
        public string CoursewareType { get; set; }
        public string DocMd5 { get; set; }
        public string DocumentName { get; set; }
        public string cowresourceId { get; set; }
    }

    //课件栏目文件
    public partial class DownCalalogDocument
    {
        /// <summary>
        /// 栏目名称
        /// </summary>
        public string CatalogName { get; set; }

        /// <summary>
        /// 栏目对应的文件
        /// </summary>
        public List<CatalogDocument> catalogDocuments { get; set; }
    }


    /// <summary>
    /// Repeats most of the file fields of CourseWareDocument, drops cowresourceId, and adds a
    /// Progress value for each file in a catalog.
    /// </summary>
    public class CatalogDocument
    {
        public string CourseWareId { get; set; }
        public string CourseWareName { get; set; }
        public string DocumentUrl { get; set; }
        public string DocumentType { get; set; }
        /// <summary>
        /// 下载状态
        /// </summary>
        public int DownStatus { get; set; }
        public string CoursewareType { get; set; }
        public string DocMd5 { get; set; }
        /// <summary>
        /// Stored as a double with no range checked here, so any value, negative included, can be
        /// set.
        /// </summary>
        public double Progress { get; set; }
        public string DocumentName { get; set; }

    }
}
