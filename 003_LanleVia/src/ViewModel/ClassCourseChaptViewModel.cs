using Common.Tools;
using Common.Util;
using CommonModule.CommonRequest;
using LanleVia.Event;
using LanleVia.Kernel;
using LanleVia.Manager;
using LanleVia.Model;
using LanleVia.Util;
using LanleVia.View;
using LanleVia.ViewModel.Studio;
using Stylet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Timers;
using Common.Event;
using Common.Dto;
using ClientCommon.Socket;

namespace LanleVia.ViewModel
{
    partial class ClassCourseChaptViewModel : Screen, IDisposable
    {
        object downProgressTimer;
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
        object _chaptId;
        object _chaptName;
        bool _isChaptElectiveStatus;
        public bool _isStudyStatus;
        ObservableCollection<ClassCourseWareViewModel> _courseWareList;
        bool _isExtend;
        static jsMainEvent jsMainEvent;
        bool _isChaptShow;
        bool isRequest;
        bool disposed;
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
        /// Setting the id does not raise a change notification. Instead it recomputes the
        /// new-content dot for the chapter.
        /// </summary>
        public string ChaptId { get => (string)_chaptId; set { _chaptId = value; ShowChaptIsNew(); } }
        public string ChaptName { get => (string)_chaptName; set => SetAndNotify(ref _chaptName, value); }
        public bool IsChaptElectiveStatus { get => _isChaptElectiveStatus; set => SetAndNotify(ref _isChaptElectiveStatus, value); }
        public bool IsStudyStatus { get=> _isStudyStatus; set => SetAndNotify(ref _isStudyStatus, value); }
        public ObservableCollection<ClassCourseWareViewModel> CourseWareList { get => _courseWareList ; set => SetAndNotify(ref _courseWareList, value); }
        public bool IsExExtend { get => _isExtend; set => SetAndNotify(ref _isExtend, value); }
        public bool IsChaptShow { get => _isChaptShow; set => SetAndNotify(ref _isChaptShow, value); }

        public void GetCourseWareList() {
            CoursewareReq req = new CoursewareReq();
            req.classId = _classId;
            req.chapterId = ChaptId;
            NcHttp.Request("/courseware/findCourseWareForFE.do", req, res => {
                // Replacing the whole collection, rather than filling it, makes the setter notify
                // bindings once.
                this.CourseWareList = new ObservableCollection<ClassCourseWareViewModel>(res.data.ToObject<List<ClassCourseWareViewModel>>());
                // An empty result collapses the chapter.
                if (this.CourseWareList.Count == 0)
                {
                    this.IsExExtend = false;
                }
                var first = this.CourseWareList.FirstOrDefault();
                if (first == null)
                {
                    return;
                }
                // The first courseware is opened as soon as the list arrives. No view event is
                // involved.
                EventManager.RedirectRecoursewareStudy(first.ClassId, first.SubjectId, first.CoursewareId, first.CoursewareName, false);
            });
        }

        public void GetCourseWareExpend()
        {
            // Fetches only when the chapter is expanded and nothing is loaded yet, so repeated
            // expands do not re-request.
            if ((this.CourseWareList == null || this.CourseWareList.Count == 0) && this.IsExExtend) {
                //获取课程包列表
                this.GetCourseWareList();
            }
        }

        public void DownAll(Main main, string _subjectName)
        {
            // downList is a deferred query, so each enumeration below re-checks DownloadProgress <
            // 100 and may see a different set if progress changes in between.
            var downList = _courseWareList.Where(x => x.DownloadProgress < 100);

            // Only the first pending courseware is projected. Whenever one exists, the branch
            // below handles just that item and returns before the background loop is reached.
            var hasDonEnum = downList.Select(x => new
            {
                wareId = x.CoursewareId,
                wareTyle = (int)x.CoursewareType,
                wareName = x.CoursewareName,
                wareCompliance = x.CoursewareCompatible,
                licenseId = x.HomeworkId,
                startingTime = x.StartingTime,
                endTime = x.EndTime,
                fileId = x.FileId,
                wareZipName = x.CoursewareZipName,
                downloadPercent = x.DownloadPercent,
                resPack = x.CPackageURL,
                revision = x.CVersionNumber,
                newRevision = x.NewVersionNumber,
                classId = string.IsNullOrEmpty(x.ClassId) ? _classId : x.ClassId,
                isNewClassId = x.IsNewClassId,
                subjectName = _subjectName,
                subjectId = x.SubjectId,
                classSubjectId = this._subjectId
            }).FirstOrDefault();

            int mobileCtype = 0;
            string trees = "";
            // A session id is only created when there is a courseware to open or download.
            // Otherwise it stays empty.
            string ssid = hasDonEnum != null ? NcHttp.CreateEncrySsid() : "";
            if (hasDonEnum != null) {
                //直接使用播放器打开
                if (hasDonEnum.wareTyle != 0 && hasDonEnum.wareTyle != 3 && hasDonEnum.wareTyle != 7 && hasDonEnum.wareTyle != 8)
                {

                    #region 打开课件
                    // Types 1 and 2 open straight in the PDF viewer from the package path without
                    // downloading, and a template usage record is posted.
                    if (hasDonEnum.wareTyle == 1 || hasDonEnum.wareTyle == 2)
                    {
                        EventManager.OnShowPdf(hasDonEnum.wareName, "/EverClass-Client/" + hasDonEnum.resPack, false);
                        var req = new
                        {
                            templateId = hasDonEnum.wareId,
                            classId = hasDonEnum.classId,
                            schoolId = ResCache.Instance.UserInfo.schoolId,
                        };
                        NcHttp.Request("/template/addTemplateUseRecord.do", req);
                    }
                    else
                    {
                        this.DownCourseWare(main, ssid, hasDonEnum.wareId, hasDonEnum.classId, hasDonEnum.subjectId, hasDonEnum.revision, hasDonEnum.newRevision,
                            hasDonEnum.isNewClassId, hasDonEnum.classSubjectId, hasDonEnum.subjectName, hasDonEnum.wareTyle, hasDonEnum.licenseId, hasDonEnum.fileId,
                            hasDonEnum.wareZipName, hasDonEnum.downloadPercent, hasDonEnum.resPack, hasDonEnum.wareCompliance, hasDonEnum.wareName, hasDonEnum.startingTime,
                            hasDonEnum.endTime, mobileCtype, "", "", trees,"",hasDonEnum.wareId);

                    }
                    Eventbnt.ExamName(_classId, _ctapId, _classTypeId, _subjectId, _modulId, _courseModulId, _pypId);
                    #endregion

                }
                else
                {
                    System.Windows.MessageBox.Show("没有课件需要下载!");
                }
                return;
            }
            // Downloads run one after another on a background thread so the UI stays responsive. A
            // failing item is logged and the loop continues with the next.
            Thread thread = new Thread(new ThreadStart(() =>
            {
                foreach (var ware in downList)
                {
                    try
                    {
                        this.DownCourseWare(main, ssid, ware.CoursewareId, ware.ClassId, ware.SubjectId, ware.CVersionNumber, ware.NewVersionNumber,
                            ware.IsNewClassId, this._subjectId, _subjectName, (int)ware.CoursewareType, ware.HomeworkId, ware.FileId,
                            ware.CoursewareZipName, ware.DownloadPercent, ware.CPackageURL, ware.CoursewareCompatible, ware.CoursewareName, ware.StartingTime,
                            ware.EndTime, mobileCtype, "", "", trees,"",ware.CoursewareId);
                    }
                    catch (Exception ex)
                    {
                        ExceptionToLogWpf.ExceptionWriteLog("downloadAll", ex);
                    }
                }
            }));
            // As a background thread it does not keep the process alive on exit.
            thread.IsBackground = true;
            thread.Start();
            // Items are marked as downloading right after the thread starts, not when each
            // download actually begins.
            foreach (var item in downList)
            {
                item.Downing();
            }
        }

        #region 时间控制器
        /// <summary>
        /// 下载进度计时器
        /// </summary>
        void DownProgressTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Works on a snapshot because System.Timers raises Elapsed on a pool thread while the
            // collection may change. Only the first downloading item is updated per tick.
            var list = this.CourseWareList?.ToList();
            if (list != null && list.Count > 0 && list.Exists(x => x.IsDowning))
            {
                var item = list.FirstOrDefault(x => x.IsDowning);
                if (item != null)
                {
                    item.UpdateProgress();
                }
            }
        }

        private void ReceiveCourseWareJoinDown()
        {
            if (this.CourseWareList != null)
            {
                var list = this.CourseWareList.ToList();
                if (list.Count > 0)
                {
                    // Only the first item marked as downloading reports its byte count.
                    var item = list.FirstOrDefault(x => x.IsDowning);
                    if (item != null)
                    {
                        UDPListener.SendLoadByte(item.CoursewareId, item.DownloadByte);
                    }
                }
            }
        }

        private void ReceiveCourseWareRemoveDown()
        {
            if (this.CourseWareList != null)
            {
                var list = this.CourseWareList.ToList();
                if (list.Count > 0)
                {
                    // Only the first downloading item is stopped, matching the one-at-a-time
                    // download order.
                    var item = list.FirstOrDefault(x => x.IsDowning);
                    if (item != null)
                    {
                        item.StopAsync();
                    }
                }
            }
        }
        /// <summary>
        /// 修复中断的下载任务
        /// </summary>
        private void RepairDownCourware()
        {
            if (this.CourseWareList != null)
            {
                var list = this.CourseWareList.ToList();
                var downcourseList = list.Where(x => x.DownloadProgress < 100);
                if (downcourseList.Count() > 0)
                {
                    // Resumes a single interrupted item per call: the first unfinished one flagged
                    // with a gap.
                    var item = downcourseList.Where(x => x.IsDowngap).FirstOrDefault();
                    if (item != null)
                    {
                        var hasDown = FileDown.GetHasDown();
                        var downId = hasDown.Where(x => x.wareId == item.CoursewareId);
                        // State is restored only when exactly one saved record matches. Zero or
                        // duplicate records leave the item untouched.
                        if (downId.Count() == 1)
                        {
                            var downItem = downId.FirstOrDefault();
                            item.IsDowning = true;
                            item.DownloadProgress = downItem.downloadPercent;
                            item.ByteProgress = LongToStringByte.ConvertSize(downItem.byteProgress);
                            item.TotalSize = LongToStringByte.ConvertSize(downItem.totalSize);
                            item.downType = downItem.downType;
                            // A missing value is stored as an empty string so later code never
                            // sees null here.
                            item.TypePower = downItem.TypePower ?? "";
                            item.ResumeAsync();
                        }
                    }
                }
            }
        }
        #endregion

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                (this.downProgressTimer as IDisposable)?.Dispose();
                this.downProgressTimer = null;

                // jsMainEvent is static, so these handlers must be removed or the static event
                // keeps this instance alive and still calling into it.
                jsMainEvent.browserOpenFileShellBatchEvent -= this.ReceiveCourseWareJoinDown;
                jsMainEvent.browserCloseShellBatchEvent -= this.ReceiveCourseWareRemoveDown;
                jsMainEvent.repairDownCoursewareEvent -= this.RepairDownCourware;
            }

            disposed = true;
        }

        /// <summary>
        /// 显示章节上的小红点
        /// </summary>
        void ShowChaptIsNew()
        {
            //是否显示小红点
            var hasDonEnum1 = from p in ClassDown.GetHasDown()
                              group p by new { p.chaptId } into g
                              select new
                              {
                                  // Grouping by chapter id leaves one entry per chapter that has
                                  // downloaded content.
                                  g.Key.chaptId,
                              };
            foreach (var item in hasDonEnum1)
            {
                if (item.chaptId != null)
                {
                    // _chaptId is compared by value against each chapter id. A match only ever
                    // turns the dot on. Nothing here turns it off.
                    if (item.chaptId.Equals(_chaptId))
                    {

                        this.IsChaptShow = true;
                    }
                }
            }
        }
    }
}
