using System;
using System.Collections.Generic;
using ClientCommon.ApiDto;
using Common.Common;
using LanleVia;

namespace Common.Model.TormezoModel
{
    /// <summary>
    /// 播放课件的考试信息：试卷（RoomExamUniqueCode 为试卷Id，逗号分隔）、班级（PlanUniqueCode）、学习方式
    /// </summary>
    public class PlayInfo
    {
        private ExamPaperInfo paperInfo;

        public string RoomExamUniqueCode { get; set; }
        public string PlanUniqueCode { get; set; }
        public CCLiveStudyType StudyMode { get; set; }

        /// <summary>
        /// 试卷成绩与发布时间（首次读取时向服务端取，没有答题时为 null）
        /// </summary>
        public ExamPaperInfo Paper_ExamPaperInfo => paperInfo ?? (paperInfo = Global.PLMFApi.GetExamPaperInfo(RoomExamUniqueCode));
    }

    public class ExamPaperInfo
    {
        public double Score { get; set; }
        public DateTime FirstPublishTime { get; set; }
    }

    public class PaperInfo
    {
        public string PaperUniqueCode { get; set; }
    }

    /// <summary>
    /// 答题卡：各次答题（Rows）与最近一次按大题分组的作答（Groups）
    /// </summary>
    public class PaperAnswerDetail
    {
        public List<AnswerSheetRow> Rows { get; set; }
        public List<AnswerSheetGroup> Groups { get; set; }
    }

    public class AnswerSheetRow
    {
        public int No { get; set; }
        public string AnswerSheetUniqueCode { get; set; }
    }

    /// <summary>
    /// 一个大题：题号 RowStart 到 RowEnd
    /// </summary>
    public class AnswerSheetGroup
    {
        public int No { get; set; }
        public string UniqueCode { get; set; }
        public string CShapeClasspath { get; set; }
        public long RowStart { get; set; }
        public long RowEnd { get; set; }
        public List<QuestionSheetInfo> QuestionSheetInfo { get; set; }
    }

    /// <summary>
    /// 答题卡上的一题
    /// </summary>
    public class QuestionSheetInfo
    {
        public int No { get; set; }
        public string Status { get; set; }
        public string AnswerSheetUniqueCode { get; set; }
        public string AnswerContent { get; set; }
        public string AnswerParsing { get; set; }
        public string QuestionAnswerResult { get; set; }

        /// <summary>
        /// 判题：0 未作答，1 对，2 错，3 待批改
        /// </summary>
        public int AnswerDecideStatus { get; set; }
        public int LockStatus { get; set; }

        /// <summary>
        /// 题型（EQuestionType 的名字）
        /// </summary>
        public string QuestionStatusCode { get; set; }
        public int QuestionType { get; set; }
        public string CollectStatus { get; set; }
    }

    public class OnlinePaperList
    {
        public List<CCAnswerSheetListDto> Results { get; set; }
        public Pagination Pagination { get; set; }
    }

    public class Pagination
    {
        public int CurPage { get; set; }
        public int PageSize { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// 答题卡解析：成绩、每题的作答与答案、各大题的分析（服务端给的字段）、题型
    /// </summary>
    public class PaperAnswerParse
    {
        public AnswerInfo AnswerInfo { get; set; }
        public List<QuestionParseInfo> QuestionParseDetail { get; set; }
        public List<dynamic> ParseAnalysis { get; set; }
        public List<string> QuestionTypes { get; set; }
    }

    public class AnswerInfo
    {
        public string TotalScore { get; set; }
        public string TeacherRemark { get; set; }
        public DateTime CreateTime { get; set; }
    }

    public class QuestionParseInfo
    {
        public int No { get; set; }

        /// <summary>
        /// 判题：0 未作答，1 对，2 错，3 待批改
        /// </summary>
        public string DecideStatus { get; set; }
        public string ItemDecideStatus { get; set; }
        public int AllCorrect { get; set; }
        public string AnswerContent { get; set; }

        /// <summary>
        /// 答案与分值：答案*|$|分值，多个以 ^|,| 分隔
        /// </summary>
        public string QuestionAnswerResult { get; set; }
        public string ItemScore { get; set; }
        public string SubmitStatus { get; set; }
        public string ImageAnalyze { get; set; }
        public string Identification { get; set; }
        public string PrintClean { get; set; }
        public string Coherent { get; set; }
        public string AnnotateState { get; set; }
        public string ItemCommit { get; set; }
        public string ItemExchange { get; set; }
        public string ItemPoint { get; set; }
        public string ItemTrace { get; set; }
        public string ItemFactor { get; set; }
        public string SortAllowSkip { get; set; }
    }

    /// <summary>
    /// 页面用的大题分析
    /// </summary>
    public class ParseAnalysis
    {
        public object answerSheetQuestionUnique { get; set; }
        public object childAnalysis { get; set; }
        public object childAnswerSheet { get; set; }
        public object itemTypeAnalysis { get; set; }
        public object knowledgeAnalysis { get; set; }
        public object minAnswerSheetQuestionUnique { get; set; }
        public object minQuestionUnique { get; set; }
        public object minTextbookUnique { get; set; }
        public object minTextbookVersion { get; set; }
        public object paperFragment { get; set; }
        public object paperFragmentSource { get; set; }
        public object parseContent { get; set; }
        public object printRowEnd { get; set; }
        public object printRowStart { get; set; }
        public object setUnique { get; set; }
        public object textbookUnique { get; set; }
        public object textbookVersion { get; set; }
        public object title { get; set; }
        public object weight { get; set; }
        public object weightValue { get; set; }
        public object answerSheetRemark { get; set; }
        public object teacherRemark { get; set; }
        public object printRow { get; set; }
        public object skipExport { get; set; }
        public object sortAllowSkip { get; set; }
        public object batchItem { get; set; }
        public object imageAnalyse { get; set; }
        public object submitStatus { get; set; }
        public object answerSheetCode { get; set; }
        public object answerSheetTitle { get; set; }
        public object answerSheetUniqueCode { get; set; }
        public object classUniqueCode { get; set; }
        public object correctRate { get; set; }
        public object createTime { get; set; }
        public object createUser { get; set; }
        public object lessonPlanUniqueCode { get; set; }
        public object paperName { get; set; }
        public object paperPrintRowEnd { get; set; }
        public object paperPrintRowStart { get; set; }
        public object paperUniqueCode { get; set; }
        public object questionType { get; set; }
        public object questionTypeCode { get; set; }
        public object roomExamUniqueCode { get; set; }
        public object status { get; set; }
        public object statusCode { get; set; }
        public object updateTime { get; set; }
        public object paperShareUniqueCode { get; set; }
    }

    /// <summary>
    /// 页面用的一题解析
    /// </summary>
    public class AnswerSheetQuestion
    {
        public object sortNum { get; set; }
        public object neat { get; set; }
        public object formal { get; set; }
        public object answerType { get; set; }
        public object annotationStatus { get; set; }
        public object correctStatus { get; set; }
        public object recognizeStatus { get; set; }
        public object isRecognize { get; set; }
        public object animationType { get; set; }
        public object recognizeMap { get; set; }
        public List<AnswerContents> rightMsg { get; set; }
        public List<AnswerContents> anomalyMsg { get; set; }
        public object itemJsonObj { get; set; }
        public object sortAllowSkip { get; set; }
    }

    public class AnswerContents
    {
        public string answerDetail { get; set; }
        public int abcValue { get; set; }
    }
}
