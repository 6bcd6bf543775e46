namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 课件 响应
    /// </summary>
    public class ClassCourseWareExtendResponseDto
    {
        /// <summary>
        /// 课件ID,关联teaching_coursewares.coursewareId
        /// </summary>
        public string coursewareId { get; set; }

        /// <summary>
        /// 学习时长(秒)
        /// </summary>
        public int studyDuration { get; set; }

        /// <summary>
        /// 学习完成情况(0 未开始 1 进行中 2 已完成 3无需学习 4待测试 5已测试)
        /// </summary>
        public string studyStatus { get; set; }

        /// <summary>
        /// 知识星级情况(0 没有五角星；1 一角星...)
        /// </summary>
        public int knowledgeStarLevel { get; set; }

        /// <summary>
        /// 选修类课程来源(selectiveCoursewareDared选修课迟到进入)
        /// </summary>
        public string coursewareSource { get; set; }

        /// <summary>
        /// 阶段试卷ID,关联basic_papers.paperId
        /// </summary>
        public string stagePaperId { get; set; }

        /// <summary>
        /// 阶段试卷答题卡ID,关联exam_answer_sheet.answerSheetId 哪怕是未提交状态
        /// </summary>
        public string stageAnswerSheetId { get; set; }

        /// <summary>
        /// 阶段试卷答题卡状态(paused：can（继续做），finished：finished（已做完）)
        /// </summary>
        public string stageAnswerSheetStatus { get; set; }

        /// <summary>
        /// 试卷记录数
        /// </summary>
        public int? coursewarePaperRecords { get; set; }

        /// <summary>
        /// 课件试卷
        /// </summary>
        public CoursewarePaper coursewarePaper { get; set; }
    }

    /// <summary>
    /// Quiz settings attached to a courseware item. answerBeginTime and answerEndTime are kept as
    /// "HH:mm" strings and only carry a window when answerTimeType is fixedTime. answerNum and
    /// answerNumLeft are nullable, so a null count can sit beside answerNumType "unlimited" and
    /// should not be read as zero. sysTimestamp is the server time as a string, so any check
    /// against the answer window needs it parsed first.
    /// </summary>
    public class CoursewarePaper
    {
        /// <summary>
        /// 试卷ID,关联basic_papers.paperId
        /// </summary>
        public string paperId { get; set; }
        /// <summary>
        /// 试卷的题量
        /// </summary>
        public int questionTotal { get; set; }
        /// <summary>
        /// 答题总量
        /// </summary>
        public int answerQuestionTotal { get; set; }
        /// <summary>
        /// 答题时间类型(fullPeriod全时段， fixedTime固定时间段)
        /// </summary>
        public string answerTimeType { get; set; }
        /// <summary>
        /// 开始时间(HH:mm)
        /// </summary>
        public string answerBeginTime { get; set; }
        /// <summary>
        /// 结束时间(HH:mm)
        /// </summary>
        public string answerEndTime { get; set; }
        /// <summary>
        /// 答题次数类型(unlimited无限次,fixednum固定次数)
        /// </summary>
        public string answerNumType { get; set; }
        /// <summary>
        /// 答题次数
        /// </summary>
        public int? answerNum { get; set; }
        /// <summary>
        /// 答题方式(0 随机答题 1 顺序答题)
        /// </summary>
        public string answerStyle { get; set; }
        /// <summary>
        /// 主观题批改方式(手工、AI)
        /// </summary>
        public string subjectiveQuestionGradingMethod { get; set; }
        /// <summary>
        /// 剩余答题次数
        /// </summary>
        public int? answerNumLeft { get; set; }
        /// <summary>
        /// 系统时间(2023-04-23 09:30:00)
        /// </summary>
        public string sysTimestamp { get; set; }
    }

    /// <summary>
    /// Adaptive-study quiz status for one courseware item. paperStatus uses the same
    /// paused/finished values as stageAnswerSheetStatus in ClassCourseWareExtendResponseDto, so
    /// code that reads both can share one set of checks.
    /// </summary>
    public class ClassCourseWareIntelligenStudyResponseDto
    {
        /// <summary>
        /// 课件ID
        /// </summary>
        public string coursewareId { get; set; }
        /// <summary>
        /// 试卷状态(paused：can（继续做），finished：finished（已做完）)
        /// </summary>
        public string paperStatus { get; set; }
    }
}
