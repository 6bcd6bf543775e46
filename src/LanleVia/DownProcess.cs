using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ClientCommon.Dto;
using ClientCommon.Log;
using ClientCommon.Model;
using Common.Base.Enums;
using Common.Data;
using Common.Dto;
using LanleVia.Common;

namespace LanleVia
{
    /// <summary>
    /// 下载结果
    /// </summary>
    public class DownResult
    {
        public DownIngEnum ResultStutatus { get; set; }

        public object ResultMsg { get; set; }
    }

    /// <summary>
    /// 一个视频课件的下载任务：已有下载记录的不再下载；用 MireMex.DownLoadVideo 下载到设置的视频目录，
    /// 下载中记进度（Config.DLProgress）和“下载中”的下载记录，结束时记录改为“已完成”或删除，
    /// 让出队列的位置，再在窗口的界面线程上回调结果
    /// </summary>
    public class DownProcess
    {
        private readonly CourseWareVideo video;

        private readonly Action<DownResult> callback;

        private readonly VideoDto course;

        private readonly Control window;

        public DownProcess(CourseWareVideo video, Action<DownResult> callback, int processorCount, VideoDto course, Control window)
        {
            this.video = video;
            this.callback = callback;
            this.ProcessorCount = processorCount;
            this.course = course;
            this.window = window;
        }

        /// <summary>
        /// 可同时进行的下载任务数
        /// </summary>
        public int ProcessorCount { get; }

        public void Run(Action release)
        {
            DownResult result;
            try
            {
                // Any exception thrown by Download becomes an Error result, so release and the
                // callback still run.
                result = Download();
            }
            catch (Exception ex)
            {
                Logger.Error("下载 {} 异常 {}", video.CourseWareID, ex);
                result = new DownResult { ResultStutatus = DownIngEnum.Error, ResultMsg = ex.Message };
            }
            // Releases the slot before posting to the window, so the next queued task can start
            // without waiting for the UI thread.
            release();
            // The callback runs on the window's UI thread. Its exceptions are logged there rather
            // than reaching the message loop.
            window.BeginInvoke(new Action(() =>
            {
                try
                {
                    callback(result);
                }
                catch (Exception ex)
                {
                    Logger.Error("下载结果处理异常 {}", ex);
                }
            }));
        }

        private DownResult Download()
        {
            var sql = new DownInfoSQL();
            string userId = GlobalVariable.CurrentUser?.UserId;
            // An existing record for this courseware, class and user (last argument 0) ends the
            // task as Error with "已下载", and nothing is downloaded.
            if (sql.Exist(video.CourseWareID, course.classId, userId, 0))
            {
                return new DownResult { ResultStutatus = DownIngEnum.Error, ResultMsg = "已下载" };
            }
            var setting = ClientRun.SystemConfig;
            // An empty VideoUrl falls back to Constant.LocalCookpath. Otherwise trailing slashes
            // are trimmed and exactly one separator is added, so "D:\v\\" becomes "D:\v\".
            string dir = string.IsNullOrEmpty(setting.VideoUrl) ? Constant.LocalCookpath : setting.VideoUrl.TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            var row = new DownProgress
            {
                DownGuid = Guid.NewGuid().ToString("N"), UserID = userId, ClassID = course.classId, CourseID = course.courseId, SubjectId = course.subjectId,
                ModuleId = course.modulId, CourseModuleId = course.courseModulId, CtapId = course.ctapId, ClassTypeId = course.classTypeId,
                CoursewareId = video.CourseWareID, CatalogId = video.PID, CatalogName = video.coursewareGroupname, Title = video.CourseWareName,
                CoursewareTitle = video.CourseWareName, Vid = video.Vid, BitRate = setting.BitRate > 0 ? setting.BitRate : 1,
                LocalPath = dir + "video/" + video.Vid + "/", Status = (int)DownIngEnum.Ing, TransStatus = DownIngEnum.Ing
            };
            // The "in progress" record is stored before the download starts. It is deleted
            // afterwards and stored again only on success.
            sql.Add(row);
            var config = Config.GetConfig();
            // 几个下载线程同时加行时不丢行
            lock (config)
            {
                // Replaces the list instead of adding in place, so code holding the old list never
                // sees it change underneath it.
                config.DLProgress = new List<DownProgress>(config.DLProgress) { row };
            }

            var downloader = new MireMex.DownLoadVideo();
            downloader.setLogPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"));
            // Progress events write straight into the row that is also in DLProgress, so readers
            // of the list see live sizes.
            downloader.OnDownloadProgress += (vid, receivedBytes, totalBytes, obj) =>
            {
                row.ReceivedBytesSize = receivedBytes;
                row.TotalFileSize = totalBytes;
            };
            downloader.OnCurrentBitRate += (vid, inputBitRate, realBitRate) => row.BitRate = realBitRate;
            // BitRate is at least 1 here, because a non-positive setting was replaced above. The
            // downloader may report a different real rate.
            int ret = downloader.downloadVideo(video.Vid, row.BitRate, dir);
            Logger.Info("下载 {} {} 结果 {}", video.CourseWareID, video.Vid, ret);

            // The in-progress record is removed whatever the outcome. A failed download therefore
            // leaves no record and passes the "已下载" check next time.
            sql.Del(row.DownGuid);
            if (ret == 0)
            {
                // On success both sizes become the total size of the files in LocalPath, not the
                // last progress value.
                row.TotalFileSize = row.ReceivedBytesSize = new DirectoryInfo(row.LocalPath).GetFiles().Sum(p => p.Length);
                row.Status = (int)DownIngEnum.Completed;
                row.TransStatus = DownIngEnum.Completed;
                sql.Add(row);
                return new DownResult { ResultStutatus = DownIngEnum.Completed };
            }
            row.TransStatus = DownIngEnum.Error;
            // 1 pause, 2 delete: the task was stopped (10002); the others are the downloader's error codes.
            return new DownResult { ResultStutatus = DownIngEnum.Error, ResultMsg = ret == 1 || ret == 2 ? "10002" : "下载失败，错误码：" + ret };
        }
    }

    /// <summary>
    /// 下载任务队列：同时运行的任务数不超过任务的 ProcessorCount，其余按加入的先后等待
    /// </summary>
    public class DownTaskManager
    {
        private readonly Queue<DownProcess> tasks = new Queue<DownProcess>();

        /// <summary>
        /// Number of started tasks that have not yet released. Only read or changed under the tasks
        /// lock.
        /// </summary>
        private int running;

        public void AddTask(DownProcess task)
        {
            lock (tasks)
            {
                tasks.Enqueue(task);
            }
            // Next takes the lock itself, so it is called after the enqueue lock is released.
            Next();
        }

        private void Next()
        {
            lock (tasks)
            {
                // Tasks start in strict queue order, and the limit is the head task's
                // ProcessorCount. A head task at its limit holds back every task behind it.
                while (tasks.Count > 0 && running < tasks.Peek().ProcessorCount)
                {
                    var task = tasks.Dequeue();
                    // Incremented under the lock before the thread starts, so a fast release
                    // cannot drop the count below the real number of running tasks.
                    running++;
                    // One background thread per task, so pending downloads do not keep the process
                    // alive on exit.
                    new Thread(() => task.Run(() =>
                    {
                        lock (tasks)
                        {
                            running--;
                        }
                        // After a release, Next fills the freed slot from the queue.
                        Next();
                    })) { IsBackground = true }.Start();
                }
            }
        }
    }
}
