using System;

namespace ClientCommon.ApiDto
{

    /// <summary>
    /// 课件版本的详细实体Dto
    /// </summary>
    [Serializable]
    public class coursewareDto
    {
        /// <summary>
        /// 教材ID
        /// </summary>
        public string coursewareId { get; set; }
        /// <summary>
        /// 教材的名称
        /// </summary>
        public string coursewareName { get; set; }

        /// <summary>
        ///  教材类别 1:章节教材 2:视频教材 3:电子书教材 4:音频教材 5:文档教材 ，6：课件教材
        /// </summary>
        public string coursewareType { get; set; }

        /// <summary>
        /// 离线课件下载地址
        /// </summary>
        public string coursewareDownloadurl { get; set; }
        /// <summary>
        /// 在线课件地址
        /// </summary>
        public string coursewareOnlineurl { get; set; }
        /// <summary>
        ///    试卷ID
        /// </summary>
        public string paperId { get; set; }

        /// <summary>
        ///  课件对应的无纸化讲义在线地址，值为空时图标灰显，值非空时，点击课件信息框直接打开该地址
        /// </summary>
        public string coursewareHandoutonlineurl { get; set; }
        /// <summary>
        /// 选修状态 0未选，1已选
        /// </summary>
        public string coursewareElectivestatus { get; set; }
        /// <summary>
        /// 章节全称
        /// </summary>
        public string coursewareGroupname { get; set; }
        /// <summary>
        /// 教材状态  0未学，1已完成
        /// </summary>
        public string studyStatus { get; set; }
        /// <summary>
        /// 课件版本下载讲义的PDF地址
        /// </summary>
        public string coursewareHandoutpdfurl { get; set; }
        /// <summary>
        /// 课件版本的ppt类型讲义地址
        /// </summary>
        public string coursewareHandoutppturl { get; set; }
        /// <summary>
        /// 课件版本的word类型讲义地址
        /// </summary>
        public string coursewareHandoutwordurl { get; set; }

        /// <summary>
        /// 课件版本的live类型的在线地址
        /// </summary>
        public string coursewareLiveurl { get; set; }
        /// <summary>
        /// Catalogue node id as a string, like the other ids here; an empty or null value cannot be
        /// told apart from a missing node by this type alone.
        /// </summary>
        public string catalogId { get; set; }

        /// <summary>
        /// Display name only; sorting of materials relies on SortId, not on this name.
        /// </summary>
        public string catalogName { get; set; }

        /// <summary>
        ///  本课件版内容的上一个版本对应的课件是否已完成 0未完成 1已完成
        /// </summary>
        public string cwCoursepreviousstatus { get; set; }
        /// <summary>
        /// 学科ID
        /// </summary>
        public string subjectId { get; set; }
        /// <summary>
        /// 学科名称
        /// </summary>
        public string subjectName { get; set; }
        /// <summary>
        /// 排序ID
        /// </summary>
        public int SortId { get; set; }

        /// <summary>
        /// Keep this spelling as it stands. The class is marked Serializable, so renaming an
        /// auto-property changes its backing field name and breaks previously serialized instances.
        /// </summary>
        public string coursewareVideoprividers { get; set; }

        /// <summary>
        /// Being an int, this reads 0 when the service omits the value, so 0 cannot distinguish a
        /// missing duration from a zero-length one.
        /// </summary>
        public int coursewareDuration { get; set; }

        /// <summary>
        /// 下载文档时：数字课件Id、课件名称、下载状态（DownDocIngStatus）与文档
        /// </summary>
        public int[] CourseWareId { get; set; }
        public string CourseWare { get; set; }
        public int Status { get; set; }
        public CatalogDocument Document { get; set; }
    }

    /// <summary>
    /// 要下载的文档
    /// </summary>
    [Serializable]
    public class CatalogDocument
    {
        public string CourseWareId { get; set; }
        public string Courseware { get; set; }
        public string DocName { get; set; }
        public string DocMd5 { get; set; }
        public int Status { get; set; }
        public string Url { get; set; }
    }
}
