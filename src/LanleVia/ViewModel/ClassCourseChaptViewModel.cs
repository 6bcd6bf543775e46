/*
 * Backs one chapter row of a class course, keeping the IDs of its course context and exposing
 * bindable properties that raise change notifications through Stylet's SetAndNotify. Expanding the
 * chapter calls GetCourseWareExpend, which loads the courseware list once through
 * GetCourseWareList. That load fetches the chapter's wares from the API on a background task, then
 * merges in per-ware study details and the current user's local download records to build
 * ClassCourseWareViewModel items. DownAll downloads the pending document and video wares on a
 * background thread, and Dispose disposes every loaded ware. Setting ChaptId checks the local
 * download records to decide whether the chapter shows its red dot.
 */
using ClientCommon.ApiDto;
using ClientCommon.Helper;
using ClientCommon.Log;
using ClientCommon.Model;
using Common.Data;
using LanleVia.View;
using Stylet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace LanleVia.ViewModel
{
    partial class ClassCourseChaptViewModel : Screen, IDisposable
    {
        /// <summary>
        /// These IDs are fixed at construction and passed unchanged into every API query this class
        /// makes.
        /// </summary>
        readonly string _classId;
        readonly string _ctapId;
        readonly string _subjectId;
        readonly string _classTypeId;
        readonly string _modulId;
        readonly string _courseModulId;
        readonly string _pypId;
        readonly string _courseId;
        readonly bool _isCourseElectiveStatus;
        bool _isLock;
        /// <summary>
        /// The chapter ID and name are stored as object and cast to string by their getters, so
        /// only strings should be assigned.
        /// </summary>
        object _chaptId;
        object _chaptName;
        bool _isChaptElectiveStatus;
        public bool _isStudyStatus;
        ObservableCollection<ClassCourseWareViewModel> _courseWareList;
        bool _isExtend;
        bool _isChaptShow;
        bool isRequest;
        bool disposed;
        /// <summary>
        /// IsLock is set through its property so that binding sees the initial value; the other
        /// arguments are copied straight into fields.
        /// </summary>
        public ClassCourseChaptViewModel(string _classId, string _ctapId, string _classTypeId, string _subjectId, string _modulId, string _courseModulId, bool isLock, string _pypId,string _courseId, bool _isCourseElectiveStatus)
        {
            this._classId = _classId;
            this._ctapId = _ctapId;
            this._subjectId = _subjectId;
            this._classTypeId = _classTypeId;
            this._modulId = _modulId;
            this._courseModulId = _courseModulId;
            this._pypId = _pypId;
            this._courseId = _courseId;
            this._isCourseElectiveStatus = _isCourseElectiveStatus;
            this.IsLock = isLock;
        }

        public string ClassId { get => _classId;}
        public string CtapId { get => _ctapId;}
        public string SubjectId { get => _subjectId;}
        public string ClassTypeId { get => _classTypeId;}
        public string ModuleId { get => _modulId;}
        public string CourseModulId { get => _courseModulId;}
        public string PypId { get => _pypId;}
        public string CourseId { get => _courseId;}
        public bool IsCourseElectiveStatus { get => _isCourseElectiveStatus;}
        public bool IsLock { get => _isLock; set => SetAndNotify(ref _isLock, value); }
        /// <summary>
        /// The setter raises no change notification for ChaptId itself; instead it reads the
        /// download records to update IsChaptShow.
        /// </summary>
        public string ChaptId { get => (string)_chaptId; set { _chaptId = value; ShowChaptIsNew(); } }
        public string ChaptName { get => (string)_chaptName; set => SetAndNotify(ref _chaptName, value); }
        public bool IsChaptElectiveStatus { get => _isChaptElectiveStatus; set => SetAndNotify(ref _isChaptElectiveStatus, value); }
        public bool IsStudyStatus { get=> _isStudyStatus; set => SetAndNotify(ref _isStudyStatus, value); }
        public ObservableCollection<ClassCourseWareViewModel> CourseWareList { get => _courseWareList ; set => SetAndNotify(ref _courseWareList, value); }
        public bool IsExExtend { get => _isExtend; set => SetAndNotify(ref _isExtend, value); }
        public bool IsChaptShow { get => _isChaptShow; set => SetAndNotify(ref _isChaptShow, value); }

        /// <summary>
        /// The continuation runs on a thread-pool thread after the API call finishes, so both the
        /// follow-up queries and the assignment to CourseWareList happen off the UI thread.
        /// </summary>
        public void GetCourseWareList() {
            Task.Run(() => ApiHelper.GetClassCourseWareList(_classTypeId, _classId, _ctapId, _subjectId, _modulId, _courseModulId, _courseId, ChaptId)).ContinueWith(res => {
                // 课件的学习情况：学习时长、状态、星级、练习
                var expends = ApiHelper.GetClassCourseWareExpendList(_classTypeId, _pypId, _classId, _ctapId, _subjectId, _modulId, _courseId, res.Result.Select(x => new { coursewareId = x.coursewareId }).ToList()) ?? new List<ClassCourseWareExtendResponseDto>();
                // 本用户下载过的课件
                var downloaded = (new DownInfoSQL().GetModelList(GlobalVariable.CurrentUser?.UserId) ?? new List<global::Common.Model.DownInfoModel>()).Select(x => x.CoursewareId).ToList();
                // Each ware is paired with the first study-detail entry that has the same
                // coursewareId, or null if none has one. For example, if wares A and B come back
                // and only A has an entry, B is built with null and is flagged as downloaded only
                // if its ID appears in the local records.
                this.CourseWareList = new ObservableCollection<ClassCourseWareViewModel>(res.Result.Select(x => CreateCourseWare(x, expends.FirstOrDefault(e => e.coursewareId == x.coursewareId), downloaded.Contains(x.coursewareId))));
                // An empty chapter collapses itself, so it does not stay open with nothing inside.
                if (this.CourseWareList.Count == 0)
                {
                    this.IsExExtend = false;
                }
            });
        }

        public void GetCourseWareExpend()
        {
            // The list is fetched only while the chapter is expanded and nothing has been loaded
            // yet, so collapsing and expanding again does not refetch a loaded list.
            if ((this.CourseWareList == null || this.CourseWareList.Count == 0) && this.IsExExtend) {
                //获取课程包列表
                this.GetCourseWareList();
            }
        }

        public void DownAll(Main main, string _subjectName)
        {
            // downList is a deferred query, so each enumeration below re-checks the download state
            // and may see a different set if it changes in between. Documents and videos are
            // downloaded; a paper or a live lesson has no file.
            var downList = _courseWareList.Where(x => !x.IsDownComplete && !x.IsJoinDown && (x.CoursewareType == CourseWareTypeCode.TYPE_DOC || x.CoursewareType == CourseWareTypeCode.TYPE_VIDEO || x.CoursewareType == CourseWareTypeCode.TYPE_VIDEO_AGAIN));

            // When nothing qualifies, the message box appears on the calling thread and no thread
            // is started.
            if (!downList.Any())
            {
                System.Windows.MessageBox.Show("没有课件需要下载!");
                return;
            }
            Thread thread = new Thread(new ThreadStart(() =>
            {
                // ToList fixes the set of wares when the thread begins. Wares are downloaded one
                // after another, and if one fails, the error is logged and the loop moves on to
                // the next ware.
                foreach (var ware in downList.ToList())
                {
                    try
                    {
                        ware.DownCourseWare(main, _subjectName);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("downloadAll {}", ex);
                    }
                }
            }));
            // Because it is a background thread, a download still in progress does not keep the
            // process alive.
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls do nothing, so the wares are disposed only
            // once.
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // 课件不再接收下载进度
                foreach (var ware in this.CourseWareList ?? new ObservableCollection<ClassCourseWareViewModel>())
                {
                    ware.Dispose();
                }
            }

            disposed = true;
        }

        /// <summary>
        /// 显示章节上的小红点
        /// </summary>
        void ShowChaptIsNew()
        {
            //是否显示小红点：本用户下载过的课件按章节分组
            var downloadedChapts = from p in new DownInfoSQL().GetModelList(GlobalVariable.CurrentUser?.UserId) ?? new List<global::Common.Model.DownInfoModel>()
                              group p by new { chaptId = p.CatalogId } into g
                              select new
                              {
                                  g.Key.chaptId,
                              };
            foreach (var item in downloadedChapts)
            {
                if (item.chaptId != null)
                {
                    // Comparing strings with Equals checks their values, so a record whose
                    // CatalogId is "c1" matches a chapter whose ID is "c1". This method only ever
                    // sets the dot on and never clears it.
                    if (item.chaptId.Equals(_chaptId))
                    {

                        this.IsChaptShow = true;
                    }
                }
            }
        }
    }
}
