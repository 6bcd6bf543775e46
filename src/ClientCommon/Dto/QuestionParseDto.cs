using ClientCommon.ApiDto;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ClientCommon.Dto
{
    /// <summary>
    /// 试卷试题和解析
    /// </summary>
    public class QuestionParseDto
    {
        /// <summary>
        /// 图片前缀
        /// </summary>
        public string imgPrefix { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public List<QuestionParseOne> list { get; set; }

        /// <summary>
        /// 数据（同 list）
        /// </summary>
        [JsonIgnore]
        public List<QuestionParseOne> Data { get => list; set => list = value; }

        /// <summary>
        /// 状态：0 出错，1 成功，3 已按答题卡处理
        /// </summary>
        public int status { get; set; }

        public string message { get; set; }

        /// <summary>
        /// 页数
        /// </summary>
        public int pageCount { get; set; }
    }

    /// <summary>
    /// One question of a paper, with the student's answer and its judgement. QuestionParseDto.count
    /// is a separate value and is not kept equal to list.Count by this class.
    /// </summary>
    public class QuestionParseOne
    {
        public string paperquestiondetailId { get; set; }

        public string questionType { get; set; }

        /// <summary>
        /// Sequence of the major section this question belongs to. questionstemContent is that
        /// section's stem and may be empty.
        /// </summary>
        public int papersubjectSeq { get; set; }
        /// <summary>
        /// 本大题题干内容，可能为空(part作为题干和subLis的part不一样)
        /// </summary>
        public string questionstemContent { get; set; }
        /// <summary>
        /// 题干
        /// </summary>
        public string questionContent { get; set; }
        /// <summary>
        /// For objective questions, answersheetdetailDecidestatus is text: null, empty and "0" all
        /// mean not yet judged. Subjective questions omit it.
        /// </summary>
        public string questionId { get; set; }
        /// <summary>
        /// 客观题评判状态，1：正确，2：错误，空或0未评判 ，主观题不返回该字段
        /// </summary>
        public string answersheetdetailDecidestatus { get; set; }
        /// <summary>
        /// 学生答案
        /// </summary>
        public string answersheetdetailUseranswer { get; set; }

        /// <summary>
        /// Order of the question inside its section, used together with papersubjectSeq.
        /// </summary>
        public int paperquestiondetailSeq { get; set; }
        /// <summary>
        /// 正确答案
        /// </summary>
        public string questionAnswer { get; set; }
        /// <summary>
        /// 解析
        /// </summary>
        public string questionAnswerparse { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public List<QuestionParseDetailPath> questionApath { get; set; }
        /// <summary>
        /// 视频
        /// </summary>
        public List<string> questionVpath { get; set; }

        /// <summary>
        /// 答题卡
        /// </summary>
        public AnswerSheetInfo answerSheet { get; set; }

        /// <summary>
        /// 呈现方式：1 练习，2 考试（不显示作答），3 含言之有理题
        /// </summary>
        public int showType { get; set; }

        /// <summary>
        /// 所属大题（每道题即一道大题，同 questionId）
        /// </summary>
        [JsonIgnore]
        public string exerciseId { get => questionId; }

        /// <summary>
        /// 大题顺序（同 papersubjectSeq）
        /// </summary>
        [JsonIgnore]
        public int sort { get => papersubjectSeq; }

        /// <summary>
        /// 题号（同 paperquestiondetailSeq）
        /// </summary>
        [JsonIgnore]
        public int number { get => paperquestiondetailSeq; }
    }

    /// <summary>
    /// 答题卡：作答的客观题、主观题，各题得分，收藏，用时
    /// </summary>
    public class AnswerSheetInfo
    {
        public string source { get; set; }

        public bool isFinish { get; set; }

        public List<string> objectiveList { get; set; }

        public List<string> subjectiveList { get; set; }

        public int answerCount { get; set; }

        public List<ScoreInfo> scoreList { get; set; }

        public CollectStatusDto collect { get; set; }

        public int useTime { get; set; }
    }

    /// <summary>
    /// 一道题的得分
    /// </summary>
    public class ScoreInfo
    {
        public string questionId { get; set; }

        public int questionType { get; set; }

        public int score { get; set; }
    }
}
