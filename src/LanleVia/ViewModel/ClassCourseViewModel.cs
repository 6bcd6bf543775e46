/*
 * Loads one course of a class and its chapter list into bindable properties. The constructor fixes
 * the class and related ids. The caller sets CourseId and then calls GetCourseChaptList, which
 * fetches the course, its progress figures and its catalog through ApiHelper and fills the
 * properties and ChaptList. A one-shot timer sizes the course name area afterwards. The isRequest
 * flag turns away a call made while it is set, and every exit from the method clears it again.
 */
using ClientCommon;
using ClientCommon.Helper;
using ClientCommon.Log;
using Microsoft.Win32;
using LanleVia.View;
using Stylet;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;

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
        /// <summary>
        /// Starts as true, but the constructor always overwrites it. GetCourseChaptList passes it
        /// to every chapter and uses it to choose between status text and the locked text.
        /// </summary>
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
        /// The constructor never sets this. It must be assigned before GetCourseChaptList runs,
        /// because both course lookups match on it and the catalog request sends it. The method
        /// then writes the matched value back.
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
        /// <summary>
        /// Set only by GetCourseChaptList from the chapter count: false above 42 chapters, true
        /// otherwise.
        /// </summary>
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
        /// <summary>
        /// Written from the timer callback. It is true only when the measured course name fits
        /// inside the maximum length.
        /// </summary>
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
            // Stores the ids only and fetches nothing. Loading happens in GetCourseChaptList,
            // which needs every id here except the version id to be non-blank.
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
                // The version id is not checked, though it is sent in the progress request. When
                // the flag is set or any checked id is blank, nothing is fetched and the flag is
                // cleared.
                if (!isRequest && !string.IsNullOrWhiteSpace(_classId) && !string.IsNullOrWhiteSpace(_ctapId) &&
                       !string.IsNullOrWhiteSpace(ClassTypeId) && !string.IsNullOrWhiteSpace(_subjectId) &&
                      !string.IsNullOrWhiteSpace(_modulId))
                {
                    isRequest = true;

                    // 课程信息
                    var courseResult = ApiHelper.GetClassCouses(_classId, ClassTypeId, _ctapId, _subjectId, _modulId)?.FirstOrDefault(x => x.courseId == CourseId);
                    if (courseResult != null)
                    {
                        // Progress is optional. A null list or no matching entry leaves the counts
                        // and hours at 0 and hides the progress display.
                        var courseExpend = ApiHelper.GetClassCourseExpend(ClassTypeId, _pypId, _classId, _ctapId, _subjectId, _modulId)?.FirstOrDefault(x => x.courseId == CourseId);
                        CourseName = courseResult.courseName;
                        CourseId = courseResult.courseId;
                        CourseModulId = courseResult.courseModulId;
                        // 学习进度：课件总数、已学课件数、学习小时数（接口给秒数）
                        TaskTotalCount = courseExpend?.totalCoursewareCount ?? 0;
                        CompleteTaskTotalCount = courseExpend?.learnedCoursewareCount ?? 0;
                        // The server gives seconds, shown as hours to one decimal. For example,
                        // 5400 becomes 1.5, and 4000 (1.111…) becomes 1.1.
                        StudyTotalDatetime = Math.Round((courseExpend?.learnedTime ?? 0) / 3600.0, 1);
                        IsShowStudyProgress = courseExpend != null;
                        // The server sends the elective flag as a string; only "1" means true, so
                        // any other value, including null, gives false.
                        IsCourseElectiveStatus = courseResult.courseElectiveStatus == "1" ? true : false;
                        // Each successful lookup makes a new timer. The closure captures
                        // courseResult, so the callback uses the name fetched in this call.
                        var _courseMessageTimer = new System.Timers.Timer();
                        _courseMessageTimer.Interval = 10;
                        _courseMessageTimer.Elapsed += new ElapsedEventHandler(delegate
                        {
                            
                            // The timer stops itself on its first tick, so the width calculation
                            // runs once, about 10 ms after being enabled, on a timer thread rather
                            // than the calling thread.
                            _courseMessageTimer.Stop();

                            // A blank course name skips sizing, so the width properties and
                            // IsChaptShow keep their previous values.
                            if (!string.IsNullOrWhiteSpace(courseResult.courseName))
                            {
                                // 计算文字宽度
                                GlobalInfo.MessageTextWidth = courseResult.courseName;

                                // The name is handed to GlobalInfo and the two lengths it then
                                // exposes are compared. With a maximum of 300 and a text length of
                                // 120, the panel gets 120 and chapters show. With a text length of
                                // 300 or more, both widths are clamped to 300 and chapters hide,
                                // so equal values fall to this else branch.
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
                    var chaptResults = ApiHelper.GetClassCatalogs(ClassTypeId, _classId, _ctapId, _subjectId, _modulId, CourseModulId, CourseId);
                    if (chaptResults != null)
                    {
                        // The list is built apart and assigned once, so bindings see a single
                        // replacement. A null result keeps the previous ChaptList.
                        var tempChaptList = new ObservableCollection<ClassCourseChaptViewModel>();
                        foreach (var catalog in chaptResults)
                        {
                            // Each chapter carries the class, the course module and the course of
                            // this course, and its lock.
                            var chapt = new ClassCourseChaptViewModel(_classId, _ctapId, ClassTypeId, _subjectId, _modulId, CourseModulId, IsLock, _pypId, CourseId, IsCourseElectiveStatus)
                            {
                                ChaptId = catalog.catalogId,
                                ChaptName = catalog.catalogName,
                                IsChaptElectiveStatus = catalog.catalogElectiveStatus == "1",
                                IsStudyStatus = catalog.studyStatus == "passed"
                            };
                            // 章节状态：waiting 未完成，passed 已完成，blocked 正在学习
                            if (!IsLock)
                            {
                                // A study status other than these three leaves the chapter's text
                                // and colour state empty.
                                switch (catalog.studyStatus)
                                {
                                    // ColourState_Num is 0, 1 or 2 for these states and is left
                                    // unset for any other status.
                                    case "waiting":
                                        chapt.chapterCompletedNumber = "未完成";
                                        chapt.ColourState_Num = 0;
                                        break;
                                    case "passed":
                                        chapt.chapterCompletedNumber = "已完成";
                                        chapt.ColourState_Num = 1;
                                        break;
                                    case "blocked":
                                        chapt.chapterCompletedNumber = "学习中";
                                        chapt.ColourState_Num = 2;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // A locked course marks the chapter locked, with the text shown
                                // here.
                                chapt.chapterCompletedNumber = "已锁定";
                            }

                            tempChaptList.Add(chapt);
                        }

                        ChaptList = tempChaptList;
                    }

                    // This also runs when no new list arrived, so it judges the previous
                    // ChaptList. With 43 chapters it collapses; with 42, or no list at all, it
                    // expands.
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
                // Properties already set before the failure keep their new values. Only the
                // message, the log entry and the cleared flag come from this handler.
                GlobalInfo.MessageTip = "请求课程章节服务器异常1，请稍后再试";
                Logger.Error("章节列表：" + ex.Message + ex.StackTrace);
                isRequest = false;
            }
        }
    }
}
