using ClientCommon.ApiDto;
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
    }
}
