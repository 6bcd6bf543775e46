using ClientCommon.Dto;
using ClientCommon.Helper;
using ClientCommon.Model;
using Common.Base.Enums;
using Common.Data;
using Common.Model;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace LanleVia.ViewModel
{
    internal partial class ClassCourseWareViewModel : IDisposable
    {
        /// <summary>
        /// 直播签到：取直播的信息，更新开始状态；取不到时为 false
        /// </summary>
        private async Task<bool> SetStudentSignType(string coursewareId)
        {
            // The request runs on the thread pool, so an await from the UI thread does not block
            // it.
            var live = await Task.Run(() => ApiHelper.GetLiveInfo(ClassId, coursewareId, ""));
            // A non-zero code or missing data counts as failure. An alert is shown and
            // CoursewareBeginState is left unchanged.
            if (live.Code != 0 || live.Data == null)
            {
                ShowAlert(live.msg ?? "获取直播信息失败");
                return false;
            }
            CoursewareBeginState = live.Data.coursewareBeginstate;
            return true;
        }

        /// <summary>
        /// 播放视频课件：视频窗口（Play）播放，同播放页面的 OpenDotVidemo
        /// </summary>
        private void OpenMedia()
        {
            new JsEvent.JsPlayEvent(null).OpenDotVidemo(CoursewareId, Vid);
        }

        /// <summary>
        /// 关闭播放该课件的视频窗口
        /// </summary>
        private void CloseMediaWithCourseId(string coursewareId)
        {
            // Forms are closed on the main form's thread. If mainForm is null, nothing is closed.
            Program.mainForm?.BeginInvoke(new Action(() =>
            {
                // ToList takes a snapshot, because closing a form changes OpenForms while it is
                // being enumerated.
                foreach (var play in System.Windows.Forms.Application.OpenForms.OfType<Play>().Where(x => x.PlayId == coursewareId).ToList())
                {
                    play.Close();
                }
            }));
        }

        #region 课件下载

        /// <summary>
        /// 下载进度报告给的主界面
        /// </summary>
        private Main downMain;

        private WebClient downClient;

        /// <summary>
        /// 下载课件（章节的全部下载）：没下载过、没在下载的开始下载
        /// </summary>
        public void DownCourseWare(Main main, string subjectName)
        {
            GlobalConfig.GetGlobalConfig().CurrentSubjectName = subjectName;
            // Courseware that is already complete or already running is skipped. IsDownSuspend is
            // set before starting, so a repeated call does not start a second download.
            if (!IsDownComplete && !IsDownSuspend)
            {
                IsDownSuspend = true;
                DownHandle(main);
            }
        }

        /// <summary>
        /// 按地址把课件下载到 path，进度报告给主界面；下载完成时记下下载（本地下载记录、服务端下载日志）。
        /// 出错时的进度长度为 -1
        /// </summary>
        private void DownLoadFile(Main main, string path)
        {
            downMain = main;
            // Each call makes a new client, and PauseDownLoad cancels only the latest one.
            downClient = new WebClient();
            downClient.DownloadProgressChanged += (sender, e) => main.OnDownProgress(new DownMessage { Id = CoursewareId, RecivedPercentage = e.ProgressPercentage, RecivedLength = e.BytesReceived, TotalLength = e.TotalBytesToReceive });
            downClient.DownloadFileCompleted += (sender, e) =>
            {
                // A cancelled (paused) download reports nothing, so the shown progress stays where
                // it stopped.
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error == null)
                {
                    SaveDownRecord(path);
                }
                // A length of -1 marks failure for listeners. On success, received and total both
                // equal the saved file's size.
                long length = e.Error == null ? new FileInfo(path).Length : -1;
                main.OnDownProgress(new DownMessage { Id = CoursewareId, Result = e.Error == null ? "" : "error", RecivedPercentage = e.Error == null ? 100 : 0, RecivedLength = length, TotalLength = length });
            };
            downClient.DownloadFileAsync(new Uri(CoursewareDownloadUrl), path);
        }

        /// <summary>
        /// 下载视频课件：视频下载任务（DownProcess，MireMex.DownLoadVideo）按 vid 下载到设置的视频目录并记下下载记录；
        /// 结束时记服务端下载日志，报告给主界面（完成时长度为 0）
        /// </summary>
        private void DownLoadVideo(Main main)
        {
            downMain = main;
            var video = new CourseWareVideo { CourseWareID = CoursewareId, CourseWareName = CoursewareName, type = CoursewareType, Vid = Vid, coursewareGroupname = ChaptName, PID = ChaptId };
            var course = new VideoDto { classId = ClassId, classTypeId = ClassTypeId, ctapId = CtapId, subjectId = SubjectId, modulId = ModuleId, courseModulId = CourseModulId, courseId = CourseId };
            // A DownCount of zero or less falls back to 2.
            Config.GetConfig().DownTasks.AddTask(new DownProcess(video, result =>
            {
                // The "已下载" message also counts as success.
                bool completed = result.ResultStutatus == DownIngEnum.Completed || Equals(result.ResultMsg, "已下载");
                if (completed)
                {
                    ApiHelper.CoursewareDownLogSave(ModuleId, CourseId, ChaptId, CoursewareId, ClassId);
                }
                // Success reports 100 percent with both lengths 0, which
                // MainWindow_DownProgressEvent treats as complete. Failure reports -1.
                main.OnDownProgress(new DownMessage { Id = CoursewareId, Result = completed ? "" : "error", RecivedPercentage = completed ? 100 : 0, RecivedLength = completed ? 0 : -1, TotalLength = completed ? 0 : -1 });
            }, ClientRun.SystemConfig.DownCount > 0 ? ClientRun.SystemConfig.DownCount : 2, course, main));
        }

        /// <summary>
        /// 暂停下载（文档；视频下载任务不能中途停下）
        /// </summary>
        private void PauseDownLoad()
        {
            // This affects only the document client. Before any document download, downClient is
            // null and nothing happens.
            downClient?.CancelAsync();
        }

        /// <summary>
        /// 记下下载：本用户的下载记录（按章节显示小红点）和服务端的下载日志
        /// </summary>
        private void SaveDownRecord(string path)
        {
            // Every save adds a new record with its own guid.
            new DownInfoSQL().Add(new DownInfoModel
            {
                DownGuid = Guid.NewGuid().ToString("N"),
                UserID = GlobalVariable.CurrentUser?.UserId,
                ClassID = ClassId,
                CourseID = CourseId,
                CourseModuleId = CourseModulId,
                ModuleId = ModuleId,
                CatalogId = ChaptId,
                CatalogName = ChaptName,
                CoursewareId = CoursewareId,
                Title = CoursewareName,
                CoursewareTitle = CoursewareName,
                LocalPath = path
            });
            ApiHelper.CoursewareDownLogSave(ModuleId, CourseId, ChaptId, CoursewareId, ClassId);
        }

        /// <summary>
        /// 不再接收下载进度
        /// </summary>
        public void Dispose()
        {
            // Unsubscribes only when a download was started here. Otherwise downMain is null.
            if (downMain != null)
            {
                downMain.DownProgressEvent -= MainWindow_DownProgressEvent;
            }
        }

        #endregion
    }

    /// <summary>
    /// 课件下载的进度
    /// </summary>
    public class DownMessage : EventArgs
    {
        public string Id { get; set; }

        /// <summary>
        /// 出错时为 error
        /// </summary>
        public string Result { get; set; }

        public double RecivedPercentage { get; set; }

        public long RecivedLength { get; set; }

        public long TotalLength { get; set; }
    }
}
