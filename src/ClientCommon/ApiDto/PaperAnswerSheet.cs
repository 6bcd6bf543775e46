using Newtonsoft.Json;
using System.Collections.Generic;
using Common.Model.TormezoModel;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// One completed test paper with its score, timing and accuracy; every member maps by name to a
    /// key in the server's JSON reply.
    /// </summary>
    public class PaperAnswerSheet
    {
        /// <summary>
        /// 测试卷ID.
        /// </summary>
        public string paperId { get; set; }
        /// <summary>
        /// 试卷名称.
        /// </summary>
        public string paperName { get; set; }
        /// <summary>
        /// 试卷类型ID.
        /// </summary>
        public string papertypeId { get; set; }
        /// <summary>
        /// 试卷类型名称.
        /// </summary>
        public string papertypeName { get; set; }
        /// <summary>
        /// 学科名称.
        /// </summary>
        public string subjectName { get; set; }
        /// <summary>
        /// 试卷状态.
        /// </summary>
        public string answersheetStatus { get; set; }
        /// <summary>
        /// 答题卡ID.
        /// </summary>
        public string answersheetId { get; set; }
        /// <summary>
        /// 问题总数.
        /// </summary>
        public int questionTotal { get; set; }
        /// <summary>
        /// 记录日期.
        /// </summary>
        public string answersheetRecorddate { get; set; }
        /// <summary>
        /// 时长.
        /// </summary>
        public int answersheetDurationtime { get; set; }
        /// <summary>
        /// 准确性.
        /// </summary>
        public double answerRightprob { get; set; }
        /// <summary>
        /// 得分.
        /// </summary>
        public string answersheetTotal { get; set; }
        /// <summary>
        /// 作答数.
        /// </summary>
        public int answerquestionTotal { get; set; }
        /// <summary>
        /// 考试时长    
        /// </summary>
        public int examDuration { get; set; }
        /// <summary>
        /// 考试时长单位
        /// </summary>
        public string timeConvert { get; set; }

        /// <summary>
        /// 答题记录窗口（JsRecordEvent）：试卷、各次答题与最近一次的作答、试卷的题目
        /// </summary>
        public PaperInfo PaperInfo { get; set; }
        public PaperAnswerDetail PaperAnswerDetail { get; set; }
        public List<QuestionInfo> QuestionInfo { get; set; }
    }
}
