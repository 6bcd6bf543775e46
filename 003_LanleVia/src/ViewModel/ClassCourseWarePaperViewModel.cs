using ClientCommon;
using ClientCommon.ApiDto;
using ClientCommon.Model;
using ClientCommon.NavServices;
using ClientCommon.RecordClents;
using CSkin;
using LanleVia.View;
using LanleVia.View.Tormezo;
using LanleVia.Web;
using Stylet;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;

namespace LanleVia.ViewModel
{
    /// <summary>
    /// View model for one lesson's practice paper; its properties are filled by the paper service
    /// and bound by the view.
    /// </summary>
    class ClassCourseWarePaperViewModel:Screen
    {
        private int _questionTotal;
        private int _answerQuestionTotal;
        /// <summary>
        /// Several fields are typed object while their properties expose string; the getters use
        /// "as string", so a non-string value reads back as null.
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
        /// <summary>
        /// Setting this property stores the string into the object field, so any value it holds is
        /// a string.
        /// </summary>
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
        /// learner; the authorization check must pass first because its token is handed to the
        /// window.
        /// </summary>
        public async Task<Tuple<bool, string>> DoExercise(ClassCourseWareViewModel courseware, string className)
        {
            var authoriSer = new PepExerciseService();
            var authonResult = await authoriSer.PaperAuthenication(courseware.StageClassCourseWareId);
            if (authonResult.code != 1)
            {
                return Tuple.Create(false, authonResult.message);

            }
            var paperService = new ClassCourseWareExerciseService();

            // Loads the answer content by the current StageAnswerSheetId, so that property must be
            // set before this call.
            var res = await paperService.Answer(StageAnswerSheetId);

            if (res.code != 1 || res.data == null)
            {
                return Tuple.Create(false, "请求练习列表失败");
            }
            var paper = res.data.paper;
            // The paper getters return the text "未设置" when a window bound is missing; the paper is
            // refused rather than opened without an end or start time.
            if (paper.GetAnswerModuleEndTime() == "未设置")
            {
                return Tuple.Create(false, "请设置答题结束时间!");
            }
            if (paper.GetAnswerModuleBeginTime() == "未设置")
            {
                return Tuple.Create(false, "请设置开始结束时间!");
            }
            // When subjective questions are graded by the system and every question is answered,
            // the study is marked finished before the window opens and the status moves to
            // "Review".
            if (paper.subjectiveQuestionGradingMethod == "System" && (_answerQuestionTotal == _questionTotal))
            {
                var studyService = new ClassCourseWareStudyService();
                await studyService.Finish(courseware.StageClassCourseWareId);
                StageAnswerSheetStatus = "Review";
            }
            ClassCourseWareExercise exWindow = new ClassCourseWareExercise(
                courseware.StageClassCourseWareId,
                className,
                paper,
                res.data.answerSheet,
                res.data.chineseSyles,
                res.data.subAnswerSheet,
                res.data.englishSyles,
                CoursewarePaperRecords,
                authonResult.data.token
                );
            // The grandparent of the parent conductor is reached through dynamic, so a missing
            // member fails only at run time. The new window's index is one past that owner's
            // index.
            exWindow.IndexNum = ((dynamic)this.Parent).Parent.Parent.IndexNum + 1;
            exWindow.IsZero = ((dynamic)this.Parent).Parent.Parent.IsZero;
            // In IsZero mode the back target is inherited from the owner; otherwise it points back
            // to this courseware and class.
            exWindow.BackWorldNum = ((dynamic)this.Parent).Parent.Parent.IsZero ? ((dynamic)this.Parent).Parent.Parent.BackWorldNum : courseware.StageClassCourseWareId;
            exWindow.BackWorldName = ((dynamic)this.Parent).Parent.Parent.IsZero ? ((dynamic)this.Parent).Parent.Parent.BackWorldName : className;
            exWindow.Show();
            // The window is registered under its index after being shown, so the manager can find
            // it by that number.
            ViewManager.Current.ShowWindow(exWindow.IndexNum, exWindow);
            return Tuple.Create(true, "");
        }
        /// <summary>
        /// Fetches the study report and shows it; returns (false, message) on a non-success code or
        /// any exception.
        /// </summary>
        public async Task<Tuple<bool, string>> ViewStudyReport(ClassCourseWareViewModel courseware, string className)
        {
            var parameters = new Dictionary<string, string>
            {
                { "stageClassCourseWareId", courseware.StageClassCourseWareId }
            };
            try
            {
                var ret = await ApiProcessor<ClientCommon.ApiDto.ClassCourseWareStudyRecordsDto>.ProcessServerResult("ClassCourseWareStudy", ClientCommon.ProcessorServerMethod.ClassCourseWareStudyReport, parameters);
                if (ret.code != 1)
                {
                    return Tuple.Create(false, "请求学习报告失败!");
                }
                ClassCourseWareExerciseReport reportWnd = new ClassCourseWareExerciseReport(className, ret.data);
                reportWnd.Show();
                // When the report closes, the answer-done state of this paper is fetched again for
                // this view model.
                reportWnd.Closed += (sender, e) =>
                  {
                      var pserviece = new ClassCourseWarePaperServices();
                      pserviece.GetClassWaresPaperAnswerDone(this, courseware.StageClassCourseWareId);
                  };
                return Tuple.Create(true, "");
            }
            catch (Exception)
            {
                return Tuple.Create(false, "请求学习报告失败!");
            }
        }
    }
}
