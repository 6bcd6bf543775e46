using ClientCommon;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// Paging request for answer sheets. Defaults give the first page of ten when the caller sets
    /// nothing. paperIds is a single string, so any list of ids must be joined before sending.
    /// </summary>
    public class AnswerSheetRequest
    {
        /// <summary>
        /// 科目id
        /// </summary>
        public string subjectId { get; set; }

        /// <summary>
        /// 试卷类型
        /// </summary>
        public string papertypeCode { get; set; }

        /// <summary>
        /// 当前页码
        /// </summary>
        public int pageIndex { get; set; } = 1;

        /// <summary>
        /// 获取条数
        /// </summary>
        public int pageSize { get; set; } = 10;

        /// <summary>
        /// 班级唯一标识
        /// </summary>
        public string classUniquecode { get; set; }

        /// <summary>
        /// 来源
        /// </summary>
        public string sourceType { get; set; }

        /// <summary>
        /// 试卷id
        /// </summary>
        public string paperIds { get; set; }

        /// <summary>
        /// 查分项目编号
        /// </summary>
        public string projectCode { get; set; }
    }
}
