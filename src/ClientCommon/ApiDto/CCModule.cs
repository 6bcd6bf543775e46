using System;
using System.Collections.Generic;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 获取出题列表
    /// </summary>
    public class CollectQuestionListDto
    {
        /// <summary>
        /// Every field is a string, including the ids, status and complexity, so no number or enum
        /// check happens here and any value the server sends is kept as it is.
        /// </summary>
        public string questionId { get; set; }
        public string questionType { get; set; }
        public string collectId { get; set; }
        public string questionTitle { get; set; }
        public string questionContent { get; set; }
        public string questionAnswer { get; set; }
        public string questionAnswerparse { get; set; }
        /// <summary>
        /// The creation date is plain text with no format enforced, so sorting these values
        /// compares characters rather than times.
        /// </summary>
        public string collectCreatedate { get; set; }
        public string questionstemContent { get; set; }
        public string questionstemId { get; set; }
        public string collectStatus { get; set; }
        public string questionComplexity { get; set; }
        /// <summary>
        /// The rate is held as text, so nothing here checks its format or range, and callers must
        /// parse it before doing arithmetic or comparing values.
        /// </summary>
        public string questionRightrate { get; set; } 
    }

    /// <summary>
    /// 项目基本信息
    /// </summary>
    public class ProjectInfoResponse
    {
        /// <summary>
        /// Property names keep their lower-case starts and spellings as they stand, because binding
        /// by name would leave a renamed property empty.
        /// </summary>
        public string projectId { get; set; }
        public string projectName { get; set; }
        public string projectLevelcode { get; set; }
        /// <summary>
        /// This is the only non-string field in the type, so if it is absent it stays 0 instead of
        /// null and cannot be told apart from a real sequence of 0.
        /// </summary>
        public int projectSeq { get; set; }
        /// <summary>
        /// Both dates are kept as text, so comparing created against modified needs parsing first.
        /// </summary>
        public string projectCreateddate { get; set; }
        public string projectModifieddate { get; set; }
        public string projectSourceid { get; set; }
        public string projectCode { get; set; }
    }

    /// <summary>
    /// 课件统计响应参数
    /// </summary>
    public class CoursewarePaperStatisticsResponse
    {
        /// <summary>
        /// 试卷总体正确率
        /// </summary>
        public int answerstatisticsTotal { get; set; }
        /// <summary>
        /// 正确总数
        /// </summary>
        public int answerstatisticsRighttotal { get; set; }
        /// <summary>
        /// 正确题数占比
        /// </summary>
        public string answerstatisticsRightRate { get; set; }
    }

    /// <summary>
    /// 模块组件-上课记录（学生答题记录）列表响应参数
    /// </summary>
    public class CCAnswerSheetListReponse
    {
        /// <summary>
        /// 条数
        /// </summary>
        public int count { get; set; }
        /// <summary>
        ///课堂列表
        /// </summary>
        public List<CCAnswerSheetListDto> data { get; set; }
    }

    /// <summary>
    /// 模块组件-上课记录
    /// </summary>
    public class CCAnswerSheetListDto
    {
        /// <summary>
        /// 试卷ID
        /// </summary>
        public string paperId { get; set; }

        /// <summary>
        /// 试卷名
        /// </summary>
        public string paperName { get; set; }

        /// <summary>
        /// 答题单ID
        /// </summary>
        public string answersheetId { get; set; }

        /// <summary>
        ///试卷题量
        /// </summary>
        public int questionTotal { get; set; }

        /// <summary>
        ///上次作答时间
        /// </summary>
        public string answersheetRecorddate { get; set; }

        /// <summary>
        ///上次作答用时
        /// </summary>
        public int answersheetDurationtime { get; set; }

        /// <summary>
        ///上次作答正确率
        /// </summary>
        public double answerRightprob { get; set; }

        /// <summary>
        /// Y 已交卷
        /// </summary>
        public string answersheetStatus { get; set; }

        /// <summary>
        ///上次作答的题量
        /// </summary>
        public int answerquestionTotal { get; set; }

        /// <summary>
        ///上次作答的错题量
        /// </summary>
        public int errorAnswerquestionTotal { get; set; }

        /// <summary>
        /// 作答分数
        /// </summary>
        public string answerscore { get; set; }

        /// <summary>
        /// 作答时间
        /// </summary>
        public string timeConvert { get; set; }

        /// <summary>
        /// 客观题错题量
        /// </summary>
        public int objerrorquestionTotal { get; set; }
    }

    /// <summary>
    /// 课程章节集合
    /// </summary>
    [Serializable] //可序列化
    public class CourseNodeData
    {
        /// <summary>
        /// 课程ID
        /// </summary>
        public string CourseId { get; set; }  //课程ID
        /// <summary>
        /// 年级ID
        /// </summary>
        public string GradeId { get; set; }  //年级ID
        /// <summary>
        /// 课程名
        /// </summary>
        public string CourseName { get; set; }  //课程名
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId { get; set; }  //用户ID
        /// <summary>
        /// 数据链
        /// </summary>
        public List<ChapterDto> CoursewareData;  //数据链
    }
}
