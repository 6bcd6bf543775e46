/*
 * Holds the answer summary returned by the API. A response carries a count and a list of subjects.
 * Each subject carries its scores, counts and question entries, and each question entry carries
 * its answer-sheet records and grading state. The alias properties marked JsonIgnore share storage
 * with the fields they mirror, so only the original fields are read from or written to JSON.
 */
using Newtonsoft.Json;
using SD.Common;
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    public class AnswerBriefResponse
    {
        /// <summary>
        /// 列表长度
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 每一个答题信息
        /// </summary>
        public List<AnswerBrief> data { get; set; }
    }

    public class AnswerBrief
    {
        public string papersubjectName { get; set; }

        /// <summary>
        /// 科目类型
        /// </summary>
        public string questionType { get; set; }

        public int papersubjectSeq { get; set; }

        private double? _papersubjectTotalscore { get; set; }

        public double? papersubjectTotalscore
        {
            get
            {
                // A missing total score stays null instead of being turned into a number, so only
                // present values are rounded.
                if (_papersubjectTotalscore == null)
                {
                    return _papersubjectTotalscore;
                }

                // The stored value goes through the SD.Common ToFloat extension and is then
                // rounded to two decimals, so a result of 87.456 reads as 87.46.
                return System.Math.Round(_papersubjectTotalscore.ToFloat(), 2);
            }

            set => _papersubjectTotalscore = value;
        }

        private double? _papersubjectAveragescore;

        public double? papersubjectAveragescore
        {
            // Unlike the total score, the average score is returned exactly as stored, without
            // rounding.
            get => _papersubjectAveragescore;
            set => _papersubjectAveragescore = value;
        }

        public int questionTotal { get; set; }

        public string papersubjectMemo { get; set; }


        /// <summary>
        /// 每一道题信息
        /// </summary>
        public List<AnswerBriefQes> questionList { get; set; }

        /// <summary>
        /// 每一道题信息（同 questionList）
        /// </summary>
        [JsonIgnore]
        public List<AnswerBriefQes> questions { get => questionList; set => questionList = value; }

        /// <summary>
        /// 做对（含部分得分）的题数
        /// </summary>
        public int rightCount { get; set; }

        /// <summary>
        /// 完成度（百分比）
        /// </summary>
        public double completeness { get; set; }
    }

    /// <summary>
    /// answerSheets starts as an empty list, so a JSON payload without that field leaves it empty
    /// rather than null. questionNumber is JsonIgnore, so only paperquestiondetailSeq is read from
    /// and written to JSON.
    /// </summary>
    public class AnswerBriefQes
    {
        public string questionId { get; set; }

        public string answersheetdetailDecidestatus { get; set; }

        public int paperquestiondetailSeq { get; set; }

        public string paperquestiondetailId { get; set; }

        public string answersheetdetailAllowmodify { get; set; }

        public string answersheetdetailUseranswer { get; set; }

        public string answersheetdetailId { get; set; }

        /// <summary>
        /// 题号（同 paperquestiondetailSeq）
        /// </summary>
        [JsonIgnore]
        public int questionNumber { get => paperquestiondetailSeq; set => paperquestiondetailSeq = value; }

        /// <summary>
        /// 本题的作答
        /// </summary>
        public List<QuestionInfo> answerSheets { get; set; } = new List<QuestionInfo>();

        /// <summary>
        /// 批阅状态：1 正确，2 错误或未作答，3 部分得分
        /// </summary>
        public int doneState { get; set; }

        public int score { get; set; }

        public int userScore { get; set; }
    }
}
