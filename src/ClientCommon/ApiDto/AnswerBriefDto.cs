using Newtonsoft.Json;
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 个人答题信息 new
    /// </summary>
    public class AnswerBriefDto
    {
        /// <summary>
        /// 总分
        /// </summary>
        public PaperScore paperScore { get; set; }

        /// <summary>
        ///  题目集合
        /// </summary>
        public List<AnswerBriefQes> questionList { get; set; }

        /// <summary>
        /// 总小题数
        /// </summary>
        public int TotalNumber { get; set; }

        /// <summary>
        /// 正确数
        /// </summary>
        public int RightNumber { get; set; }

        /// <summary>
        /// 错误数
        /// </summary>
        public int ErrorNumber { get; set; }

        /// <summary>
        /// 按照小时、分钟格式化显示答题时长
        /// </summary>
        public string ShowUseTime { get; set; }
    }
}
