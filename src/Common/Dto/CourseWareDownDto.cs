using Common.Base.Enums;
using Common.Model;

namespace Common.Dto
{
    /// <summary>
    /// 视频相关下载DTO
    /// </summary>
    public class CourseWareDownDto
    {
        /// <summary>
        /// Kept as a plain string rather than a System.Guid, so no format is checked here and null
        /// or empty values are accepted. None of the properties in this record validate their
        /// input; Size is a double and SortId an int with no range enforced, so callers must check
        /// values before relying on them.
        /// </summary>
        public string CourseWareGuid { get; set; }

        /// <summary>
        /// 会后CW的文档的ID
        /// </summary>
        public string CourseWareId { get; set; }

        /// <summary>
        /// 会后CW的视频名称
        /// </summary>
        public string CourseWareName { get; set; }

        /// <summary>
        /// 会后CW的视频大小
        /// </summary>
        public double Size { get; set; }

        /// <summary>
        /// 会后CW的文档的volume
        /// </summary>
        public string Vid { get; set; }

        /// <summary>
        /// 会后CW的文档的绝对路径
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 文档名称
        /// </summary>
        public string DocumentName { get; set; }

        /// <summary>
        /// 课件顺序
        /// </summary>
        public int SortId { get; set; }

        /// <summary>
        /// 会后CW所属的模块
        /// </summary>
        public string ModuleId { get; set; }

        /// <summary>
        /// 会后CW所属课模块
        /// </summary>
        public string CourseModulId { get; set; }

        /// <summary>
        /// 会后CW所属课的科目
        /// </summary>
        public string SubjectId { get; set; }

        /// <summary>
        /// 会后CW的视频课程类型
        /// </summary>
        public string ClassTypeId { get; set; }

        /// <summary>
        /// 视频CTAP编号
        /// </summary>
        public string CtapId { get; set; }
    }
}
