/*
 * Backs one expandable module row in a class's course view, holding the module's identifiers,
 * display text, lock state and layout widths as notifying properties. When GetClassCourseList runs
 * while the row is expanded, it fetches the module's courses on a worker thread. On the UI context
 * it then builds one ClassCourseViewModel per distinct course and calls GetClassCourseExpend,
 * which fills each matching course's task counts and study hours. ModulId must be set before
 * loading, because both requests send it along with the constructor's five identifiers.
 */
using ClientCommon;
using ClientCommon.ApiDto;
using ClientCommon.Helper;
using LanleVia.Common;
using Stylet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace LanleVia.ViewModel
{
    class ClassModuleViewModel : Screen
    {
        #region 课程列表
        /// <summary>
        /// 获得班级每项课程的任务列表
        /// </summary>

        public string ClassId { get; }
        /// <summary>
        /// CtapId, SubjectId, ClassTypeId and PypId, like ClassId, are set once by the constructor
        /// and passed unchanged to both course requests and to every ClassCourseViewModel created.
        /// </summary>
        public string CtapId { get; }
        public string SubjectId { get; }
        public string ClassTypeId { get; }
        public string PypId { get; }
        /// <summary>
        /// 课程编号
        /// </summary>
        private object _modulId;
        /// <summary>
        /// The backing field is typed object, so the getter casts it back to string; an unset field
        /// reads as null.
        /// </summary>
        public string ModulId { get { return (string)_modulId; } set { SetAndNotify(ref _modulId, value); } }
        /// <summary>
        /// 课程名称
        /// </summary>
        private object _modulName;
        public string ModulName { get { return (string)_modulName; } set { SetAndNotify(ref _modulName, value); } }

        /// <summary>
        /// 课程学习建议
        /// </summary>
        private object _moduleStudyAdvice;
        public string ModuleStudyAdvice { get { return (string)_moduleStudyAdvice; } set { SetAndNotify(ref _moduleStudyAdvice, value); } }

        /// <summary>
        /// 课程学习建议-显示
        /// </summary>
        private bool _isModuleStudyAdviceShow;
        public bool IsModuleStudyAdviceShow { get { return (bool)_isModuleStudyAdviceShow; } set { SetAndNotify(ref _isModuleStudyAdviceShow, value); } }


        /// <summary>
        /// 课程列表
        /// </summary>
        private ObservableCollection<ClassCourseViewModel> _courseList;
        public ObservableCollection<ClassCourseViewModel> CourseList { get { return (ObservableCollection<ClassCourseViewModel>)_courseList; } set { SetAndNotify(ref _courseList, value); } }

        /// <summary>
        /// 展开否
        /// </summary>
        private bool _isExtend;
        /// <summary>
        /// Gates loading: GetClassCourseList only sends a request when this is true.
        /// </summary>
        public bool IsExExtend { get { return (bool)_isExtend; } set { SetAndNotify(ref _isExtend, value); } }

        /// <summary>
        /// 任务总数
        /// </summary>
        private int _taskTotalCount;
        public int TaskTotalCount { get { return (int)_taskTotalCount; } set { SetAndNotify(ref _taskTotalCount, value); } }
        /// <summary>
        /// 任务已完成总数
        /// </summary>
        private int _completeTaskTotalCount;
        public int CompleteTaskTotalCount { get { return (int)_completeTaskTotalCount; } set { SetAndNotify(ref _completeTaskTotalCount, value); } }
        /// <summary>
        /// 学习总小时数
        /// </summary>
        private double _studyTotalDatetime;
        public double StudyTotalDatetime { get { return (double)_studyTotalDatetime; } set { SetAndNotify(ref _studyTotalDatetime, value); } }

        /// <summary>
        /// 显示学习进度
        /// </summary>
        private bool _isShowStudyProgress;
        public bool IsShowStudyProgress { get { return (bool)_isShowStudyProgress; } set { SetAndNotify(ref _isShowStudyProgress, value); } }
        /// <summary>
        /// 已锁定
        /// </summary>
        private bool _isLock;
        /// <summary>
        /// Copied into each course when the course list is built, so changing it afterwards does
        /// not reach courses already created.
        /// </summary>
        public bool IsLock { get { return (bool)_isLock; } set { SetAndNotify(ref _isLock, value); } }
        /// <summary>
        /// 锁定提示
        /// </summary>
        private object _lockedTip;
        public string LockedTip { get { return (string)_lockedTip; } set { SetAndNotify(ref _lockedTip, value); } }

        /// <summary>
        /// 课程名占位宽度限制
        /// </summary>
        private double _moduleNameStackpanelWidht;
        public double ModuleNameStackpanelWidht { get { return (double)_moduleNameStackpanelWidht; } set { SetAndNotify(ref _moduleNameStackpanelWidht, value); } }
        /// <summary>
        /// 课程名单宽度限制
        /// </summary>
        private double _moduleNameBorderMaxWidht;
        public double ModuleNameBorderMaxWidht { get { return (double)_moduleNameBorderMaxWidht; } set { SetAndNotify(ref _moduleNameBorderMaxWidht, value); } }
        /// <summary>
        /// 已锁定文字宽度限制
        /// </summary>
        private double _modulLcokTextBorderMaxWidth;
        public double ModulLcokTextBorderMaxWidth { get { return (double)_modulLcokTextBorderMaxWidth; } set { SetAndNotify(ref _modulLcokTextBorderMaxWidth, value); } }
        private bool isShowUpdateTime;

        public bool IsShowUpdateTime { get { return (bool)isShowUpdateTime; } set { SetAndNotify(ref isShowUpdateTime, value); } }

        private object _updateTimeDesc;
        public string UpdateTimeDesc { get { return (string)_updateTimeDesc; } set { SetAndNotify(ref _updateTimeDesc, value); } }

        /// <summary>
        /// Set by GetClassCourseList to stop later calls from loading again.
        /// </summary>
        private bool isRequest = false;
        #endregion
        /// <summary>
        /// Only the five identifiers are set here; ModulId, ModulName and the other display
        /// properties are left for the caller to assign.
        /// </summary>
        public ClassModuleViewModel(string _classId, string _ctapId, string _classTypeId, string _subjectId, string _pypId)
        {
            this.ClassId = _classId;
            this.CtapId = _ctapId;
            this.ClassTypeId = _classTypeId;
            this.SubjectId = _subjectId;
            this.PypId = _pypId;
        }


        /// <summary>
        /// 课程展开
        /// </summary>
        public void GetClassCourseList()
        {
            // Loading runs at most once per instance, because the flag is set at the end of this
            // block right after the request is started. A second call while it is still
            // pending, or after it finishes, does nothing.
            if (!isRequest)
            {
                // The flag after this branch is set even when the branch is skipped, so a call
                // made while the row is collapsed also prevents any later load by this instance.
                if (this.IsExExtend == true)
                {
                    Action<List<ClassCourseResponseDto>> success = (r) =>
                    {
                        // A fresh collection replaces the old one before filling, so the view
                        // never sees courses from an earlier load mixed in. Courses take the
                        // module's lock.
                        this.CourseList = new ObservableCollection<ClassCourseViewModel>();
                        foreach (var course in r)
                        {
                            // The API supplies only id, name and module id; the rest comes from
                            // this module, including its current IsLock value.
                            var item = new ClassCourseViewModel(ClassId, CtapId, ClassTypeId, SubjectId, ModulId, IsLock, PypId)
                            {
                                CourseId = course.courseId,
                                CourseName = course.courseName,
                                CourseModulId = course.courseModulId
                            };
                            // A courseId repeated in the response is added once, and the first
                            // occurrence wins.
                            if (!this.CourseList.Any(x => x.CourseId == item.CourseId))
                            {
                                this.CourseList.Add(item);
                            }
                        }
                        // 课程学习进度
                        GetClassCourseExpend();
                    };
                    Action<string> error = (r) =>
                    {
                        MessageBox.Show("服务器异常:" + r);
                    };
                    // The call runs on a worker thread, and the continuation is scheduled on the
                    // synchronization context captured here. This lets the handlers replace
                    // CourseList and show a MessageBox on the UI thread, so this method must be
                    // called from that thread.
                    Task.Run(() => ApiHelper.GetClassCouses(ClassId, ClassTypeId, CtapId, SubjectId, ModulId)).ContinueWith(r =>
                    {
                        // A faulted Task.Run wraps the failure in an AggregateException, hence
                        // InnerException; a null result without an exception falls back to the
                        // fixed message.
                        if (r.Exception == null && r.Result != null)
                            success(r.Result);
                        else
                            error(r.Exception?.InnerException.Message ?? "获取课程失败");
                        isRequest = true;
                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
                isRequest = true;
            }

        }

        /// <summary>
        /// 课程学习进度展开
        /// </summary>
        public void GetClassCourseExpend()
        {
            // No scheduler is passed, so the continuation runs on TaskScheduler.Current. When this
            // is called from the success handler above, that is the UI-context scheduler, so the
            // course properties are updated on the UI thread.
            Task.Run(() => ApiHelper.GetClassCourseExpend(ClassTypeId, PypId, ClassId, CtapId, SubjectId, ModulId)).ContinueWith(r =>
            {
                // A failed request or a null result leaves the courses unchanged.
                if (r.Exception == null && r.Result != null)
                {
                    foreach (var item in r.Result)
                    {
                        // 每门课程：课件总数、已学课件数、学习小时数（接口给秒数）
                        var course = CourseList.FirstOrDefault(x => x.CourseId == item.courseId);
                        // Progress entries whose courseId is not in CourseList are skipped.
                        if (course != null)
                        {
                            course.TaskTotalCount = item.totalCoursewareCount;
                            course.CompleteTaskTotalCount = item.learnedCoursewareCount;
                            // learnedTime is in seconds and is shown as hours to one decimal: 5400
                            // becomes 1.5, and 4000 (1.11 hours) becomes 1.1.
                            course.StudyTotalDatetime = Math.Round(item.learnedTime / 3600.0, 1);
                            // Set only after the counts are filled, and only for courses that
                            // received a progress entry.
                            course.IsShowStudyProgress = true;
                        }
                    }
                }
            });
        }

      
    }
}
