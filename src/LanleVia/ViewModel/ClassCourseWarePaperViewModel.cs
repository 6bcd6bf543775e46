/*
 * Holds the paper-exercise state of one class courseware as bindable properties and opens the
 * exercise and study-report windows for it. DoExercise checks authorization with the server, loads
 * the answer sheet, requires begin and end times already set on this object, stores the sheet id
 * and status, fetches the questions and shows the exercise window. ViewStudyReport requests the
 * transcript for the stored answer sheet id, so it relies on that id having been set by DoExercise
 * or by a refresh. Closing either window starts a background refresh that rewrites the sheet id,
 * sheet status, record count, study status and answered total from the server's courseware list.
 */
using ClientCommon;
using ClientCommon.ApiDto;
using ClientCommon.Helper;
using ClientCommon.Model;
using LanleVia.View;
using Stylet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;

namespace LanleVia.ViewModel
{
    /// <summary>
    /// Each property setter goes through Stylet's SetAndNotify, so bound views are notified
    /// whenever a setter changes a value.
    /// </summary>
    class ClassCourseWarePaperViewModel:Stylet.Screen
    {
        private int _questionTotal;
        private int _answerQuestionTotal;
        /// <summary>
        /// Several backing fields are typed object while their properties expose string; the
        /// getters cast with as, so a stored value that is not a string reads back as null.
        /// </summary>
        public object _answerTimeType;
        private DateTime _answerBeginTime;
        private DateTime _answerEndTime;
        private object _answerNumType;
        public int _answerNum;
        private string _answerStyle;
        private string _subjectiveQuestionGradingMethod;
        private int _answerNumLeft;
        private DateTime _sysTimestamp;
        private double _studyPercentage;
        private object _stagePaperId;
        private object _stageAnswerSheetId;
        private object _stageAnswerSheetStatus;
        private int _coursewarePaperRecords;
        private bool _isLock;
        private object _studyStatus;

        public int QuestionTotal
        {
            get { return _questionTotal; }
            set { SetAndNotify(ref _questionTotal, value); }
        }
        public int AnswQuestionTotal
        {
            get { return _answerQuestionTotal; }
            set { SetAndNotify(ref _answerQuestionTotal, value); }
        }
        public string AnswTimeType
        {
            get { return _answerTimeType as string; }
            set { SetAndNotify(ref _answerTimeType, value); }
        }
        public DateTime AnswBeginTime
        {
            get { return _answerBeginTime; }
            set { SetAndNotify(ref _answerBeginTime, value); }
        }
        public DateTime AnswEndTime
        {
            get { return _answerEndTime; }
            set { SetAndNotify(ref _answerEndTime, value); }
        }
        public string AnswerNumType
        {
            get { return _answerNumType as string; }
            set { SetAndNotify(ref _answerNumType, value); }
        }
        public int AnswerNum
        {
            get { return _answerNum; }
            set { SetAndNotify(ref _answerNum, value); }
        }
        public string AnswerStyle
        {
            get { return _answerStyle; }
            set { SetAndNotify(ref _answerStyle, value); }
        }
        public string SubjectiveQuestionGradingMethod
        {
            get { return _subjectiveQuestionGradingMethod; }
            set { SetAndNotify(ref _subjectiveQuestionGradingMethod, value); }
        }
        public int AnswerNumLeft
        {
            get { return _answerNumLeft; }
            set { SetAndNotify(ref _answerNumLeft, value); }
        }
        public DateTime SysTimestamp
        {
            get { return _sysTimestamp; }
            set { SetAndNotify(ref _sysTimestamp, value); }
        }
        public double StudyPercentage
        {
            get { return _studyPercentage; }
            set { SetAndNotify(ref _studyPercentage, value); }
        }
        public string StagePaperId
        {
            get { return _stagePaperId as string; }
            set { SetAndNotify(ref _stagePaperId, value); }
        }

        public string StageAnswerSheetId
        {
            get { return _stageAnswerSheetId as string; }
            set { SetAndNotify(ref _stageAnswerSheetId, value); }
        }
        public string StageAnswerSheetStatus
        {
            get { return _stageAnswerSheetStatus as string; }
            set { SetAndNotify(ref _stageAnswerSheetStatus, value); }
        }
        public int CoursewarePaperRecords
        {
            get { return _coursewarePaperRecords; }
            set { SetAndNotify(ref _coursewarePaperRecords, value); }
        }
        public bool IsLock
        {
            get { return _isLock; }
            set { SetAndNotify(ref _isLock, value); }
        }
        public string StudyStatus
        {
            get { return _studyStatus as string; }
            set { SetAndNotify(ref _studyStatus, value); }
        }


        /// <summary>
        /// Returns (true, "") once the exercise window is shown, otherwise (false, message) for the
        /// learner; the authorization check must pass first.
        /// </summary>
        public async Task<Tuple<bool, string>> DoExercise(ClassCourseWareViewModel courseware, string className)
        {
            // Each server call runs on the thread pool through Task.Run so the awaiting caller is
            // not blocked; a nonzero Code means the request was refused, and the server's own
            // message is handed back to the caller.
            var authonResult = await Task.Run(() => ApiHelper.PaperAuthenication(courseware.CoursewareId, courseware.PaperId, courseware.ClassId));
            if (authonResult.Code != 0)
            {
                return Tuple.Create(false, authonResult.msg);

            }
            // Loads the answer sheet of this courseware's paper; the server opens one when there
            // is none.
            var res = await Task.Run(() => ApiHelper.PaperAnswer(courseware.PaperId, courseware.CoursewareId, courseware.ClassId));

            // A missing Data payload is treated the same as a nonzero Code, since the sheet id and
            // status below are read from it.
            if (res.Code != 0 || res.Data == null)
            {
                return Tuple.Create(false, "请求练习列表失败");
            }
            // A paper without an end or start time (unset: the default time) is refused rather
            // than opened.
            if (AnswEndTime == default(DateTime))
            {
                return Tuple.Create(false, "请设置答题结束时间!");
            }
            if (AnswBeginTime == default(DateTime))
            {
                return Tuple.Create(false, "请设置开始结束时间!");
            }
            // The sheet id and status are stored before the window opens so that a later
            // ViewStudyReport call can request the transcript for this sheet. The time checks
            // above run only after both server requests have completed.
            StageAnswerSheetId = res.Data.answerSheetId;
            StageAnswerSheetStatus = res.Data.answerSheetStatus;
            // When the question response carries no data, an empty list is used instead, so the
            // exercise window still opens but has no questions.
            var questions = await Task.Run(() => ApiHelper.GetPaperQuestionList(null, "", courseware.PaperId).Data?.data ?? new List<QuestionInfo>());
            ClassCourseWareExercise exWindow = new ClassCourseWareExercise(className, courseware.CoursewareName, res.Data, questions);
            // When the exercise closes, the answer-done state of this paper is fetched again.
            exWindow.Closed += (sender, e) => GetClassWaresPaperAnswerDone(courseware);
            // Show does not block, so (true, "") is returned as soon as the window appears, not
            // when the exercise ends.
            exWindow.Show();
            return Tuple.Create(true, "");
        }
        /// <summary>
        /// Returns (true, "") once the report window for the stored StageAnswerSheetId is shown. A
        /// nonzero Code or any exception thrown by the request or by window creation returns
        /// (false, message) with the same message.
        /// </summary>
        public async Task<Tuple<bool, string>> ViewStudyReport(ClassCourseWareViewModel courseware, string className)
        {
            var parameters = new CommonTranscriptRequest
            {
                answersheetId = StageAnswerSheetId
            };
            try
            {
                var ret = await Task.Run(() => ApiHelper.CommonTranscript(null, parameters));
                if (ret.Code != 0)
                {
                    return Tuple.Create(false, "请求学习报告失败!");
                }
                ClassCourseWareExerciseReport reportWnd = new ClassCourseWareExerciseReport(className, ret.Data);
                reportWnd.Show();
                // The handler is attached after Show; closing the report refreshes this paper's
                // state in the same way the exercise window does.
                reportWnd.Closed += (sender, e) =>
                  {
                      GetClassWaresPaperAnswerDone(courseware);
                  };
                return Tuple.Create(true, "");
            }
            catch (Exception)
            {
                return Tuple.Create(false, "请求学习报告失败!");
            }
        }

        /// <summary>
        /// 重新取课件练习的答题情况
        /// </summary>
        private void GetClassWaresPaperAnswerDone(ClassCourseWareViewModel courseware)
        {
            // The task is not awaited, so this method returns immediately and the properties
            // change later from a thread-pool thread; callers cannot tell when the refresh has
            // finished or whether it failed.
            Task.Run(() =>
            {
                // The list request is filtered by this courseware's id and only the first entry is
                // used; a null result or an empty list leaves every property unchanged.
                var ware = ApiHelper.GetClassCourseWareExpendList(courseware.ClassTypeId, courseware.PypId, courseware.ClassId, courseware.CtapId, courseware.SubjectId, courseware.ModuleId, courseware.CourseId, new List<object> { new { coursewareId = courseware.CoursewareId } })?.FirstOrDefault();
                if (ware != null)
                {
                    StageAnswerSheetId = ware.stageAnswerSheetId;
                    StageAnswerSheetStatus = ware.stageAnswerSheetStatus;
                    // A missing record count, a missing paper, or a missing answered total each
                    // fall back to 0 rather than keeping the previous value.
                    CoursewarePaperRecords = ware.coursewarePaperRecords ?? 0;
                    StudyStatus = ware.studyStatus;
                    AnswQuestionTotal = ware.coursewarePaper?.answerQuestionTotal ?? 0;
                }
            });
        }
    }
}
