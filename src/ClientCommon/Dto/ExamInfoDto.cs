using System.Collections.Generic;
using ClientCommon.ApiDto;

namespace ClientCommon.Dto
{
    /// <summary>
    /// 试卷实体（检测端）
    /// </summary>
    public class ExamInfoDto
    {
        /// <summary>
        /// 试卷Id
        /// </summary>
        public string paperId { get; set; }

        /// <summary>
        /// 试卷总题数
        /// </summary>
        public int TotalNumber { get; set; }

        /// <summary>
        /// 建议时长
        /// </summary>
        public int SuggestUseTime { get; set; }

        /// <summary>
        /// 班级代码
        /// </summary>
        public string classUniquecode { get; set; }

        /// <summary>
        /// 项目Id
        /// </summary>
        public string projectId { get; set; }

        /// <summary>
        /// 项目编码
        /// </summary>
        public string projectCode { get; set; }

        /// <summary>
        /// 试卷题目信息
        /// </summary>
        public List<QuestionInfo> infoList { get; set; }
        /// <summary>
        /// 图片前缀地址
        /// </summary>
        public string imgPrefix { get; set; }
    }
}
