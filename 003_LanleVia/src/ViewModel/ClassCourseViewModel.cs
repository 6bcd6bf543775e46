using ClientCommon;
using ClientCommon.HttpService;
using ClientCommon.Models;
using ClientCommon.ViewEntity;
using CSkin;
using ImageViewer;
using Microsoft.Win32;
using LanleVia.Events;
using LanleVia.Models;
using LanleVia.Request;
using LanleVia.View;
using Stylet;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using static ClientCommon.CommonData;

namespace LanleVia.ViewModel
{
    /// <summary>
    /// 课程的章节维护
    /// </summary>
    class ClassCourseViewModel : Screen
    {

        #region 参数

        #region 班级/试题请求所需参数
        private readonly string _classId;

        /// <summary>
        /// 班级
        /// </summary>
        public string ClassId
        {
            get => _classId;
        }


        private readonly string _ctapId;

        /// <summary>
        /// 班级环节
        /// </summary>
        public string CtapId
        {
            get => _ctapId;
        }

        private readonly string _subjectId;

        /// <summary>
        /// 学科
        /// </summary>
        public string SubjectId
        {
            get => _subjectId;
        }



        private readonly string _classTypeId;

        /// <summary>
        /// 班级类别
        /// </summary>
        public string ClassTypeId
        {
            get => _classTypeId;
        }


        private readonly string _modulId;

        /// <summary>
        /// 模块
        /// </summary>
        public string ModuleId
        {
            get => _modulId;
        }

        private readonly string _pypId;

        /// <summary>
        /// 学科版本
        /// </summary>
        public string PypId
        {
            get => _pypId;
        }

        /// <summary>
        /// 是否锁定
        /// </summary>
        private bool _isLock = true;
        public bool IsLock
        {
            get => _isLock;
            set => SetAndNotify(ref this._isLock, value);
        }

        // 课程模块ID
        private string _courseModulId;
        public string CourseModulId
        {
            get { return this._courseModulId; }
            set
            {
                SetAndNotify(ref _courseModulId, value);
            }
        }
        #endregion
        /// <summary>
        /// 课程ID
        /// </summary>
        private object _courseId;
        /// <summary>
        /// The backing field is an object and the getter casts it to string, so only strings or
        /// null should ever be stored here.
        /// </summary>
        public string CourseId
        {
            get { return (string)this._courseId; }
            set { SetAndNotify(ref _courseId, value); }
        }
        // 课程名字
        private object _courseName;
        public string CourseName
        {
            get { return (string)this._courseName; }
            set { SetAndNotify(ref _courseName, value); }
        }
        // 总练习数
        private int _taskTotalCount;
        public int TaskTotalCount
        {
            get { return this._taskTotalCount; }
            set { SetAndNotify(ref _taskTotalCount, value); }
        }
        // 完成总练习数
        private int _completeTaskTotalCount;
        public int CompleteTaskTotalCount
        {
            get { return this._completeTaskTotalCount; }
            set { SetAndNotify(ref _completeTaskTotalCount, value); }
        }
        // 总学习时长
        private double _studyTotalDatetime;
        public double StudyTotalDatetime
        {
            get { return this._studyTotalDatetime; }
            set { SetAndNotify(ref _studyTotalDatetime, value); }
        }

        // 是否显示学习进度
        private bool _isShowStudyProgress;
        public bool IsShowStudyProgress
        {
            get { return this._isShowStudyProgress; }
            set { SetAndNotify(ref _isShowStudyProgress, value); }
        }
        // 是否显示选修状态
        private bool _isCourseElectiveStatus;
        public bool IsCourseElectiveStatus
        {
            get { return this._isCourseElectiveStatus; }
            set { SetAndNotify(ref _isCourseElectiveStatus, value); }
        }

        // 课程章节列表
        private ObservableCollection<ClassCourseChaptViewModel> _chaptList;
        public ObservableCollection<ClassCourseChaptViewModel> ChaptList
        {
            get { return this._chaptList; }
            set { SetAndNotify(ref _chaptList, value); }
        }

        // 是否展开课程章节列表
        private bool _isExtend;
        public bool IsExExtend
        {
            get { return this._isExtend; }
            set { SetAndNotify(ref _isExtend, value); }
        }
        
        // 课程名称面板宽度
        private double _courseNameStackpanelWidht;
        public double CourseNameStackpanelWidht
        {
            get { return this._courseNameStackpanelWidht; }
            set { SetAndNotify(ref _courseNameStackpanelWidht, value); }
        }

        // 课程名称边框最大宽度
        private double _courseNameBorderMaxWidht;
        public double CourseNameBorderMaxWidht
        {
            get { return this._courseNameBorderMaxWidht; }
            set { SetAndNotify(ref _courseNameBorderMaxWidht, value); }
        }

        // 是否显示章节信息
        private bool _isChaptShow;
        public bool IsChaptShow
        {
            get { return this._isChaptShow; }
            set { SetAndNotify(ref _isChaptShow, value); }
        }

        /// <summary>
        /// 是否正在请求
        /// </summary>
        private bool isRequest = false;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_classId">班级</param>
        /// <param name="_ctapId">班级环节</param>
        /// <param name="_classTypeId">班级类别</param>
        /// <param name="_subjectId">学科</param>
        /// <param name="_modulId">模块</param>
        /// <param name="isLock">是否锁定</param>
        /// <param name="_pypId">学科版本</param>
        public ClassCourseViewModel(string _classId, string _ctapId, string _classTypeId, string _subjectId, string _modulId, bool isLock, string _pypId)
        {
            this._classId = _classId;
            this._ctapId = _ctapId;
            this._classTypeId = _classTypeId;
            this._subjectId = _subjectId;
            this._modulId = _modulId;
            this._isLock = isLock;
            this._pypId = _pypId;
        }

        /// <summary>
        /// 请求课程章节信息
        /// </summary>
        public void GetCourseChaptList()
        {
            try
            {
                // The isRequest flag keeps a second call from starting while one is still loading;
                // any blank id skips the requests and only clears the flag.
                if (!isRequest && !string.IsNullOrWhiteSpace(_classId) && !string.IsNullOrWhiteSpace(_ctapId) &&
                       !string.IsNullOrWhiteSpace(ClassTypeId) && !string.IsNullOrWhiteSpace(_subjectId) &&
                      !string.IsNullOrWhiteSpace(_modulId))
                {
                    isRequest = true;

                    // 课程信息
                    var courseResult = ClassRequest.GetCourseInfo(_classId, _ctapId, ClassTypeId, _subjectId, _modulId);
                    if (courseResult != null)
                    {
                        CourseName = courseResult.courseName;
                        CourseId = courseResult.courseId;
                        CourseModulId = courseResult.classModulId;
                        TaskTotalCount = courseResult.taskTotalCount;
                        CompleteTaskTotalCount = courseResult.completeTaskTotalCount;
                        StudyTotalDatetime = courseResult.studyTotalDatetime;
                        // The server sends these flags as strings; only "1" means true, so any
                        // other value, including null, gives false.
                        IsShowStudyProgress = courseResult.isShowStudyProgress == "1" ? true : false;
                        IsCourseElectiveStatus = courseResult.isCourseElectiveStatus == "1" ? true : false;
                        // The width fit runs once on a timer thread about 10 ms after the summary
                        // is applied, so it never blocks this method; the handler stops the timer
                        // first so it fires only once.
                        var _courseMessageTimer = new System.Timers.Timer();
                        _courseMessageTimer.Interval = 10;
                        _courseMessageTimer.Elapsed += new ElapsedEventHandler(delegate
                        {
                            
                            _courseMessageTimer.Stop();

                            // An empty or blank course name skips the fit, leaving the previous
                            // widths and IsChaptShow unchanged.
                            if (!string.IsNullOrWhiteSpace(courseResult.courseName))
                            {
                                // 计算文字宽度
                                GlobalInfo.MessageTextWidth = courseResult.courseName;

                                // When the measured text is narrower than the allowed maximum,
                                // both widths follow the text and the chapter info is shown;
                                // otherwise both are clamped to the maximum and the chapter info
                                // is hidden.
                                if(GlobalInfo.MessageTextMaxLength >  GlobalInfo.MessageTextLength)
                                {
                                    IsChaptShow = true;
                                    CourseNameStackpanelWidht = GlobalInfo.MessageTextLength;
                                    CourseNameBorderMaxWidht = GlobalInfo.MessageTextLength;
                                }
                                else
                                {
                                    IsChaptShow = false;
                                    CourseNameStackpanelWidht = GlobalInfo.MessageTextMaxLength;
                                    CourseNameBorderMaxWidht = GlobalInfo.MessageTextMaxLength;
                                }
                            }
                        });
                        _courseMessageTimer.Enabled = true;
                    }

                    // 查询章节章列表
                    var chaptResults = ClassRequest.GetCourseChaptInfo(_classId, _ctapId, ClassTypeId, _subjectId, _modulId);
                    // A null chapter result keeps the previous ChaptList, and the expand state
                    // below is still recomputed from it.
                    if (chaptResults != null)
                    {
                        // Chapters are gathered in a new collection and assigned to ChaptList in
                        // one step, so the view is notified once rather than per chapter.
                        var tempChaptList = new ObservableCollection<ClassCourseChaptViewModel>();
                        foreach (var chapt in chaptResults)
                        {
                            // evaluateStatus is reset to false for every chapter before its
                            // courseware is read.
                            chapt.evaluateStatus = false;
                            // 查询章节课件
                            // Courseware 状态：0.未完成，1.已完成，2.正在学习
                            var coursewareResults = ClassRequest.GetCourseCoursewareInfo(chapt.courseId, chapt.courseChaptId, _ctapId, ClassTypeId);
                            // The courseware request's result is iterated without a null check; an
                            // exception here lands in the catch below and abandons the whole list.
                            foreach (var courseware in coursewareResults)
                            {
                                // A courseware item decides the chapter's state if the user's role
                                // is "1" or its lock value is below the Lock enum value; only the
                                // first courseware item is examined, because both branches break
                                // out of the loop.
                                if (GlobalInfo.Role == "1" || Convert.ToInt32(courseware.isLock) < Convert.ToInt32(CommonData.OCEnumType.OCClassCourseLockState.Lock))
                                {
                                    // An isCompleted value other than "0", "1" or "2" leaves the
                                    // chapter's text and colour state as they came from the
                                    // server.
                                    switch (courseware.isCompleted)
                                    {
                                        case "0":
                                            chapt.chapterCompletedNumber = "未完成";
                                            chapt.ColourState_Num = 0;
                                            break;
                                        case "1":
                                            chapt.chapterCompletedNumber = "已完成";
                                            chapt.ColourState_Num = 1;
                                            break;
                                        case "2":
                                            chapt.chapterCompletedNumber = "学习中";
                                            chapt.ColourState_Num = 2;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                }
                                else
                                {
                                    // A locked first courseware marks the chapter locked and not
                                    // completed, with the text shown here.
                                    chapt.chapterCompletedNumber = "未锁定";
                                    chapt.chapterLocking = true;
                                    chapt.chapterCompleted = false;
                                    break;
                                }
                            }

                            // chapterLocking is set only in the locked branch, so a chapter stays
                            // null here when its first courseware was unlocked or it had no
                            // courseware, and it is then marked completed.
                            if (chapt.chapterLocking == null)
                                chapt.chapterCompleted = true;

                            // Each chapter carries the class id and the course module id from the
                            // summary request; if the summary came back null, CourseModulId keeps
                            // its earlier value.
                            chapt.classCourseId = _classId;
                            chapt.courseModulId = CourseModulId;
                            tempChaptList.Add(chapt);
                        }

                        ChaptList = tempChaptList;
                    }

                    // More than 42 chapters starts the list collapsed; 42 or fewer, or no list at
                    // all, starts it expanded.
                    if (ChaptList != null && ChaptList.Count() > 42)
                    {
                        IsExExtend = false;
                    }
                    else
                    {
                        IsExExtend = true;
                    }

                    isRequest = false;
                }
                else
                {
                    isRequest = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure shows a message to the user, logs it and clears isRequest so a later
                // call can retry.
                GlobalInfo.MessageTip = "请求课程章节服务器异常1，请稍后再试";
                Logger.ErrorLog.Error("章节列表：" + ex.Message + ex.StackTrace);
                isRequest = false;
            }
        }
    }
}
