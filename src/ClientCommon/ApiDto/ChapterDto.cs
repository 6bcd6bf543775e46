/*
 * Defines the JSON data shapes the client exchanges with a server API, all of them plain property
 * bags with no behaviour. Request is a generic envelope: its _params slot takes any of the other
 * request objects, and greencard travels beside it. WisdomPaperAnswer extends PaperAnswer, so one
 * serialized answer carries both sets of fields side by side. CatalogRequest exposes each of its
 * first three values under two names, but only the lowercase one reaches the JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// Only ChapterDto carries this attribute; the other classes rely on Newtonsoft.Json alone.
    /// </summary>
    [System.Serializable]
    public class ChapterDto
    {
        public string ChapterId { get; set; }

        public string CourseId { get; set; }

        public string GradeId { get; set; }

        public string ChapterName { get; set; }

        public int SortId { get; set; }

        public string UserId { get; set; }

        public int CoursewareType { get; set; }

        /// <summary>
        /// 讲义数量
        /// </summary>
        public int OTNum { get; set; }

        /// <summary>
        /// 音频数量
        /// </summary>
        public int ListenNum { get; set; }

        public string TopGradeId { get; set; }
    }

    public class Request
    {
        /// <summary>
        /// Typed as object, so any DTO can be nested here and is serialized by its runtime shape.
        /// </summary>
        public object _params { get; set; }

        public string greencard { get; set; }
    }
    public class PaperAnswer
    {
        public string userAnswers { get; set; }

        public string answersheetId { get; set; }

        public string paperId { get; set; }

        public string answersheetStatus { get; set; }
        public int answersheetDurationtime { get; set; }
        public string classUniquecode { get; set; }

        public string answersheetSourcetype { get; set; }
        public string projectCode { get; set; }
        public string extension { get; set; }
    }
    /// <summary>
    /// The extra fields sit flat next to the inherited answer fields in one JSON object.
    /// </summary>
    public class WisdomPaperAnswer : PaperAnswer
    {

        public string classId { get; set; }


        public string modulId { get; set; }


        public string sourceId { get; set; }

        public string papertypeCode { get; set; }
    }

    public class CatalogRequest
    {
        public string coursewareId { get; set; }

        public string classId { get; set; }

        public string ctapId { get; set; }

        /// <summary>
        /// JsonIgnore keeps the PascalCase alias out of the output, so the value is written once,
        /// as coursewareId; the alias reads and writes the same property.
        /// </summary>
        [JsonIgnore]
        public string CoursewareId { get => coursewareId; set => coursewareId = value; }

        [JsonIgnore]
        public string ClassId { get => classId; set => classId = value; }

        [JsonIgnore]
        public string CtapId { get => ctapId; set => ctapId = value; }

        /// <summary>
        /// These have no lowercase twin, so by default they serialize under their PascalCase names.
        /// </summary>
        public string ClassTypeId { get; set; }

        public string SubjectId { get; set; }

        public string ModulId { get; set; }

        public string CoursemodulId { get; set; }

        public string CourseId { get; set; }
    }

    public class UkRequest
    {
        public string uk { get; set; }
    }
    public class ClassListRequest
    {
        public int pageSize { get; set; }

        public int pageIndex { get; set; }

        public string clientType { get; set; }

        public string classType { get; set; }
    }

    /// <summary>
    /// catalogIds starts as an empty list, so it serializes as [] instead of null unless it is
    /// replaced.
    /// </summary>
    public class DownDocumentRequest
    {
        /// <summary>
        /// 课程Id
        /// </summary>
        public string coursewareId { get; set; }
        /// <summary>
        /// 班级id
        /// </summary>
        public string classId { get; set; }

        /// <summary>
        /// 下载状态
        /// </summary>
        public string electiveStatus { get; set; }

        /// <summary>
        /// 需要排除已经下载的文件
        /// </summary>
        public List<string> catalogIds { get; set; } = new List<string>();
    }
}
