using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CefSharp;
using ClientCommon.ApiDto;
using ClientCommon.Helper;
using ClientCommon.Model;
using Common.Common;
using Common.Model;
using Common.Model.TormezoModel;
using Newtonsoft.Json.Linq;

namespace LanleVia
{
    /// <summary>
    /// 全局：答题记录窗口、试卷与答题卡接口、当前课程
    /// </summary>
    public static class Global
    {
        public static PlayFrm.Records RecordWindowF { get; set; }

        /// <summary>
        /// One shared instance for the whole client.
        /// </summary>
        public static PLMFApi PLMFApi { get; } = new PLMFApi();

        public static CouserCourseListItem CouserCourseListItem { get; set; } = new CouserCourseListItem();
    }

    /// <summary>
    /// 当前学习的课程
    /// </summary>
    public class CouserCourseListItem
    {
        public string ProjectCode { get; set; }
    }

    public static class Current
    {
        /// <summary>
        /// 当前登录用户
        /// </summary>
        public static UserDataModel UserData => GlobalVariable.CurrentUser;
    }

    /// <summary>
    /// 试卷与答题卡接口（ApiHelper 的试卷、答题卡、解析、收藏请求）
    /// </summary>
    public class PLMFApi
    {
        /// <summary>
        /// 判题状态的数字：0 未作答，1 对，2 错，3 待批改
        /// </summary>
        private static int Decide(string decide)
        {
            // Any other string, including null or a different case such as "Right", gives -1.
            return Array.IndexOf(new[] { "none", "right", "wrong", "estimate" }, decide);
        }

        /// <summary>
        /// 试卷（roomExamUniqueCode，试卷Id）的答题卡：第 pageIndex 页（从 0 起）的各次答题，最近一次按大题分组的作答，试卷的题目
        /// </summary>
        public PaperAnswerSheet GetPaperAnswerSheet(string projectCode, CCLiveExamType examType, string token, int classCode, int pageIndex, int pageSize, string roomExamUniqueCode, string planUniqueCode)
        {
            // pageIndex is zero-based here but the request is one-based, so page 0 is sent as 1.
            // Only the first sheet gets questions and groups; the others only become Rows.
            var sheets = ApiHelper.GetAnswerSheet(null, new AnswerSheetRequest { projectCode = projectCode, paperIds = roomExamUniqueCode, classUniquecode = planUniqueCode, pageIndex = pageIndex + 1, pageSize = pageSize }).Data?.data;
            var sheet = sheets?.FirstOrDefault();
            // No sheets, or no data, returns null before any further request.
            if (sheet == null)
            {
                return null;
            }
            var questions = ApiHelper.GetPaperQuestionList(null, "", sheet.paperId).Data?.data ?? new List<QuestionInfo>();
            var sections = ApiHelper.PaperAnswerBrief(null, sheet.answersheetId).Data?.data ?? new List<AnswerBrief>();
            // Ids joined with commas, e.g. "q1,q2"; with no questions an empty id string is sent.
            var parses = ApiHelper.GetQuestionParse(null, string.Join(",", questions.Select(q => q.questionId))).Data?.data ?? new List<QuestionParseDetail>();
            sheet.PaperInfo = new PaperInfo { PaperUniqueCode = sheet.paperId };
            sheet.QuestionInfo = questions;
            // Sections with no questions are dropped because Min and Max throw on an empty list.
            sheet.PaperAnswerDetail = new PaperAnswerDetail
            {
                Rows = sheets.Select(s => new AnswerSheetRow { AnswerSheetUniqueCode = s.answersheetId }).ToList(),
                Groups = sections.Where(g => g.questionList.Count > 0).Select(g => new AnswerSheetGroup
                {
                    No = g.papersubjectSeq,
                    UniqueCode = sheet.paperId + "-" + g.papersubjectSeq,
                    CShapeClasspath = g.papersubjectName,
                    RowStart = g.questionList.Min(q => q.paperquestiondetailSeq),
                    RowEnd = g.questionList.Max(q => q.paperquestiondetailSeq),
                    QuestionSheetInfo = g.questionList.Select(q =>
                    {
                        // A question missing from the list gives type 0, which has no
                        // EQuestionType name, so ToString yields "0", and CollectStatus stays
                        // null.
                        var question = questions.FirstOrDefault(x => x.questionId == q.questionId);
                        var parse = parses.FirstOrDefault(x => x.questionId == q.questionId);
                        return new QuestionSheetInfo
                        {
                            No = q.paperquestiondetailSeq, Status = q.answersheetdetailId, AnswerSheetUniqueCode = sheet.answersheetId,
                            AnswerContent = q.answersheetdetailUseranswer ?? "", AnswerParsing = parse?.questionAnswerparse, QuestionAnswerResult = parse?.questionAnswer ?? "",
                            AnswerDecideStatus = Decide(q.answersheetdetailDecidestatus), LockStatus = q.answersheetdetailAllowmodify == "N" ? 1 : 0,
                            QuestionStatusCode = ((EQuestionType)(question?.questionType ?? 0)).ToString(), CollectStatus = question?.collectStatus
                        };
                    }).ToList()
                }).ToList()
            };
            return sheet;
        }

        /// <summary>
        /// 班级的智能学习试卷答题（待批改的：有待批改题目的答题）
        /// </summary>
        public OnlinePaperList GetOnlinePaperList(string projectCode, string user_token, int page_index, int page_size, string classCode, EAnswerSheetDecideStatus answersheetDecidestatus)
        {
            // Only NotDecide filters on "estimate"; PartDecide and AllDecide send no filter.
            // page_index is passed unchanged, unlike the +1 in GetPaperAnswerSheet.
            var list = ApiHelper.GetCCAnswerSheetList(null, new CCAnswerSheetListRequest
            {
                classId = classCode, pageIndex = page_index, pageSize = page_size,
                answersheetDecidestatus = answersheetDecidestatus == EAnswerSheetDecideStatus.NotDecide ? "estimate" : null
            }).Data;
            return list == null ? null : new OnlinePaperList { Results = list.data, Pagination = new Pagination { CurPage = page_index, PageSize = page_size, RecordCount = list.count } };
        }

        /// <summary>
        /// 答题卡的解析：成绩、每题的作答与答案、各大题的分析
        /// </summary>
        public PaperAnswerParse GetPaperAnswerParse(string projectCode, string paperId, string answersheetId, string token, int classCode, string userCode)
        {
            var sections = ApiHelper.PaperAnswerBrief(null, answersheetId).Data?.data;
            var transcript = ApiHelper.CommonTranscript(null, new CommonTranscriptRequest { answersheetId = answersheetId }).Data;
            // Both the sections and the transcript are needed; either missing returns null.
            if (sections == null || transcript == null)
            {
                return null;
            }
            var questions = sections.SelectMany(g => g.questionList).ToList();
            var parses = ApiHelper.GetQuestionParse(null, string.Join(",", questions.Select(q => q.questionId))).Data?.data ?? new List<QuestionParseDetail>();
            return new PaperAnswerParse
            {
                AnswerInfo = new AnswerInfo { TotalScore = transcript.answersheetTotal, CreateTime = DateTime.Parse(transcript.answersheetModifieddate) },
                QuestionParseDetail = questions.Select(q => new QuestionParseInfo
                {
                    No = q.paperquestiondetailSeq, DecideStatus = Decide(q.answersheetdetailDecidestatus).ToString(), ItemDecideStatus = q.answersheetdetailDecidestatus,
                    AllCorrect = q.answersheetdetailDecidestatus == "right" ? 1 : 0, AnswerContent = q.answersheetdetailUseranswer ?? "",
                    QuestionAnswerResult = parses.FirstOrDefault(p => p.questionId == q.questionId)?.questionAnswer + "*|$|" + q.score,
                    ItemScore = (q.answersheetdetailDecidestatus == "right" ? q.score : 0).ToString(), SubmitStatus = q.answersheetdetailAllowmodify == "N" ? "1" : "0", ImageAnalyze = "0"
                }).ToList(),
                ParseAnalysis = sections.Select(g => (dynamic)JObject.FromObject(new
                {
                    Title = g.papersubjectName, ParseContent = g.papersubjectMemo, QuestionType = g.questionType, PaperUniqueCode = paperId, AnswerSheetUniqueCode = answersheetId,
                    PrintRowStart = g.questionList.Min(q => q.paperquestiondetailSeq), PrintRowEnd = g.questionList.Max(q => q.paperquestiondetailSeq),
                    CorrectRate = Math.Round(100.0 * g.questionList.Count(q => q.answersheetdetailDecidestatus == "right") / Math.Max(1, g.questionList.Count), 2)
                })).ToList(),
                QuestionTypes = sections.Select(g => g.questionType).Distinct().ToList()
            };
        }

        /// <summary>
        /// 收藏的题目按题型的数量
        /// </summary>
        public object GetPaperCollectList(string projectCode, string token, string classUniquecode)
        {
            return ApiHelper.CollectList(null, new CollectListRequest { projectCode = projectCode, classUniquecode = classUniquecode }).Data;
        }

        /// <summary>
        /// 试卷（paperIds）的成绩与发布时间，没有答题时为 null
        /// </summary>
        public ExamPaperInfo GetExamPaperInfo(string paperIds)
        {
            // A null score returns null even when the paper exists; a missing or unparseable
            // creation date becomes DateTime.MinValue.
            var score = ApiHelper.PaperScore(null, paperIds).Data;
            var paper = ApiHelper.PaperMultiInfo(paperIds).Data?.data?.FirstOrDefault();
            return score == null ? null : new ExamPaperInfo { Score = score.answerScore, FirstPublishTime = DateTime.TryParse(paper?.paperCreateddate, out DateTime time) ? time : DateTime.MinValue };
        }
    }
}

namespace Common.Common
{
    public enum CCLiveExamType
    {
        /// <summary>课堂考试</summary>
        RoomExam = 1
    }

    public enum CCLiveStudyType
    {
        Normal = 0,
        /// <summary>自主学习</summary>
        AutoStudy = 1
    }

    /// <summary>
    /// 题型（与题目的 questionType 相同）
    /// </summary>
    public enum EQuestionType
    {
        Choice = 1,
        MultiChoice = 2,
        YesOrNo = 3,
        IndefiniteChoice = 4,
        Subjective = 5,
        FillBlank = 6
    }

    /// <summary>
    /// 答题卡判题状态
    /// </summary>
    public enum EAnswerSheetDecideStatus
    {
        NotDecide = 3,
        PartDecide = 4,
        AllDecide = 5
    }

    public static class CommonExtensions
    {
        public static int ToInt(this string value)
        {
            // Null, non-numeric or out-of-range text gives 0.
            return int.TryParse(value, out int result) ? result : 0;
        }

        public static string ToStr(this object value)
        {
            return global::Common.ExpansionHelper._ToString(value);
        }

        /// <summary>
        /// 名字或数字转为枚举，转不了为默认值
        /// </summary>
        public static T ToEnum<T>(this string value) where T : struct
        {
            // Case is ignored, and numeric text is accepted even when no member has that value,
            // e.g. "9" gives value 9.
            return Enum.TryParse(value, true, out T result) ? result : default(T);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return global::Common.ExpansionHelper._IsNullOrEmpty(value);
        }
    }

    public static class UUIDHelper
    {
        public static string GenerateGuidString()
        {
            // Format "N" gives 32 hex digits with no hyphens.
            return Guid.NewGuid().ToString("N");
        }
    }
}

namespace ClientCommon
{
    /// <summary>
    /// 线程池
    /// </summary>
    public class MyThreadHelper
    {
        public static MyThreadHelper Instance { get; } = new MyThreadHelper();

        /// <summary>
        /// Returns the same instance, so Instance.Pool.Invoke queues on the thread pool.
        /// </summary>
        public MyThreadHelper Pool => this;

        public void Invoke(Action action)
        {
            // Fire and forget: nothing waits for the action, and an exception it throws is
            // unhandled on a pool thread.
            ThreadPool.QueueUserWorkItem(_ => action());
        }
    }

    /// <summary>
    /// 接口请求失败
    /// </summary>
    public class ApiRequestException : Exception
    {
        public ApiRequestException(string message) : base(message)
        {
        }
    }
}

namespace CCCore.Controller
{
    public static class Jscontroller
    {
        /// <summary>
        /// 调用答题记录窗口页面（records.html）的 js 方法，返回其结果（失败为空串）
        /// </summary>
        public static string InvokeJsMethodDelegate(LanleVia.PlayFrm.Records form, string method, params object[] args)
        {
            // method is the js function name and args are passed to it; Result blocks the calling
            // thread until the page answers.
            var response = form.crBrowser.GetBrowser().EvaluateScriptAsync(method, args).Result;
            // A failed call and a null result both give "".
            return response.Success ? Convert.ToString(response.Result) : "";
        }
    }
}
