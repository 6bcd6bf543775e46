using ClientCommon;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// Plain data holder for one student's paper result. Counts, rates and durations are stored
    /// exactly as received. Nothing here recomputes rightRate or rankingpassRate from the totals,
    /// so a changed count leaves the rates stale.
    /// </summary>
    public class PaperScore
    {
        /// <summary>
        /// 答题卡得分
        /// </summary>
        public double answerScore { get; set; }

        /// <summary>
        /// 答题卡终端记录的时长
        /// </summary>
        public int answersheetDurationtime { get; set; }

        /// <summary>
        /// 客观题答题完成率
        /// </summary>
        public double rankingpassRate { get; set; }

        /// <summary>
        /// 客观题总数
        /// </summary>
        public int questionTotal { get; set; }

        /// <summary>
        /// 客观题答题总数
        /// </summary>
        public int answerquestionTotal { get; set; }

        /// <summary>
        /// 客观题实际正确数
        /// </summary>
        public int rightquestionTotal { get; set; }

        /// <summary>
        /// 客观题正确率
        /// </summary>
        public double rightRate { get; set; }

        /// <summary>
        /// 学生答题详情计算试卷得分
        /// </summary>
        public double paperScore { get; set; }

        /// <summary>
        /// 学生的试卷考试时长
        /// </summary>
        public int examDurationtime { get; set; }

        /// <summary>
        /// 考试用时的分时
        /// </summary>
        public string timeConvert { get; set; }

    }
}
