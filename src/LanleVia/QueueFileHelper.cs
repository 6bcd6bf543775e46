/*
 * Keeps a process-wide download queue. Add turns a DownInfoModel into a DownProgress, records it
 * in a shared dictionary keyed by URL and enqueues it. A polling loop started by StartNewThread
 * dequeues items and hands them to DownloadFile, which locates the file through a node server,
 * fetches its size and runs the download. On any exception it logs the error, marks the item 错误
 * and writes that status back to the history table. All state is static and newsQueue is guarded
 * by lock; the polling loops take work only while no prolist entry is 下载中.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Dto;
using Common.Model;
using Common.Output;
using LanleVia.LOG;
using LanleVia.Main_zzu.ZizyUserControl.SupplementedUserControl;
using LanleVia.ViewModel;
using static LanleVia.Net.GlobalNetContext;

namespace LanleVia
{
    /// <summary>
    /// Holds no instance state of its own; the static newsIndex instance exists so that
    /// StartNewThread can be called on it.
    /// </summary>
    public class QueueFileHelper
    {
        #region 初始化
        /// <summary>
        /// 文件资源下载助手
        /// （下载请求队列）
        /// </summary>
        public static readonly QueueFileHelper newsIndex;

        /// <summary>
        /// 文件资源下载助手
        /// （下载进度队列）
        /// </summary>
        public static List<DownProgress> prolist;

        /// <summary>
        /// 全部下载助手
        /// </summary>
        public static ConcurrentDictionary<string, DownProgress> AllFifleDownProgressDictionary;
        /// <summary>
        /// 传递主类，用于跨类直接访问
        /// </summary>
        private static Main main;
        /// <summary>
        /// Wraps the static main field, so every reader and writer of this property shares one
        /// reference across the process.
        /// </summary>
        public static Main _main
        {
            get
            {
                return main;
            }
            set
            {
                main = value;
            }
        }

        /// <summary>
        /// 静态文件队列
        /// </summary>
        public static Queue<DownProgress> newsQueue;

        /// <summary>
        /// Runs once before the type is first used and creates the shared collections before
        /// newsIndex, so they already exist for any call made through that instance.
        /// </summary>
        static QueueFileHelper()
        {
            newsQueue = new Queue<DownProgress>();
            AllFifleDownProgressDictionary = new ConcurrentDictionary<string, DownProgress>();
            prolist = new List<DownProgress>();
            newsIndex = new QueueFileHelper();
        }
        #endregion

        #region 启动队列助手
        /// <summary>
        /// Starts the DownFile loop without awaiting it; the loop has no exit condition, and the
        /// task is kept only in a local, so nothing here observes its exceptions.
        /// </summary>
        public void StartNewThread()
        {
            Task t = DownFile();
        }
        #endregion

        #region 添加下载文件
        /// <summary>
        /// 添加指定url到队列
        /// </summary>
        public static bool Add(DownInfoModel dto)
        {
            // Every exception inside, including the deliberate 该任务正在下载 one and an out-of-range
            // Substring in the URL prefix comparison below, becomes a false return.
            try
            {
                // Refuses a second request for the same history record while any existing entry
                // for it is 下载中, whatever its URL.
                var list = AllFifleDownProgressDictionary
                    .Where(c => c.Value.InitModel.HistoryId == dto.HistoryId &&
                                c.Value.DownIngStatus == DownIngEnum.下载中).ToList();

                if (list.Any())
                    throw new RRQMException("该任务正在下载");

                DownProgress dp = null;
                // The dictionary key is the URL an item was first added with; DownloadFile may
                // later replace InitModel.DownUrl with a node server URI, which is how the key and
                // InitModel.DownUrl come to differ in the branch below.
                if (AllFifleDownProgressDictionary.Any(c => c.Key == dto.DownUrl))
                {
                    dp = AllFifleDownProgressDictionary.FirstOrDefault(c => c.Key == dto.DownUrl).Value;
                }

                // Enqueueing and dictionary insertion happen under the same lock that QueueToIndex
                // takes when it dequeues.
                lock (newsQueue)
                {


                    if (dp == null)
                    {
                        if (string.IsNullOrWhiteSpace(dto.FileBaseName))
                        {
                            SetFileTipName(dto);
                        }

                        // For a non-image item with no directory, the quality string ORIGINAL
                        // selects mp4VideoSaveOne; any other value, null included, selects
                        // mp4VideoSave.
                        if (dto.IsImage == false && string.IsNullOrWhiteSpace(dto.Dir))
                        {
                            if ((dto.DownVideoQuantity == "ORIGINAL"))
                            {
                                dto.Dir = Common.Global.LocalPath.mp4VideoSaveOne;
                            }
                            else
                            {
                                dto.Dir = Common.Global.LocalPath.mp4VideoSave;
                            }
                        }

                        if (dto.IsImage == false && string.IsNullOrWhiteSpace(dto.FileBaseName))
                        {
                            dto.FileBaseName = dto.Vid + "_X" + dto.DownVideoQuantity;//文件名
                        }

                        //添加新下载记录
                        DownProgress downProgress = new DownProgress(dto);
                        newsQueue.Enqueue(downProgress);
                        // Keyed by the requested URL, which the lookups in Add and DownFile use
                        // later.
                        AllFifleDownProgressDictionary.TryAdd(dto.DownUrl, downProgress);
                    }
                    else
                    {
                        if (dto.DownUrl != dp.InitModel.DownUrl)
                        {
                            List<DownProgress> Children = AllFifleDownProgressDictionary
                                                                .Where(c => c.Value.InitModel.DownUrl.Substring(0,
                                                                    c.Value.InitModel.DownUrl.IndexOf("?", 0) > 0
                                                                        ? c.Value.InitModel.DownUrl.IndexOf("?", 0) - 1
                                                                        : 20) == dto.DownUrl.Substring(0,
                                                                    dto.DownUrl.IndexOf("?", 0) > 0
                                                                        ? dto.DownUrl.IndexOf("?", 0) - 1 : 20))
                                                                .Select(c => c.Value).ToList();

                            // Each matching item has its downloader stopped and is queued again;
                            // with no match, the request is refused.
                            if (Children.Any())
                            {
                                Children.ForEach(c => c.DownLoader.Stop());
                                Children.ForEach(c => newsQueue.Enqueue(c));
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (dto.DownVideoQuantity != dp.InitModel.DownVideoQuantity)
                        {
                            return false;
                        }
                        else
                        {
                            // Same URL and quality: the existing DownProgress is queued again,
                            // with its current state, instead of creating a new one.
                            newsQueue.Enqueue(dp);
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 防止无文件名称
        /// </summary>
        /// <param name="dto"></param>
        public static void SetFileTipName(DownInfoModel dto)
        {
            // A URL that parses as a whole number becomes the name in canonical form, so 007 gives
            // 7; anything else gets a fresh GUID, so the name is never empty afterwards.
            long vid;
            if (long.TryParse(dto.DownUrl, out vid))
                dto.FileBaseName = vid.ToString();
            else
                dto.FileBaseName = Guid.NewGuid().ToString();
        }
        #endregion

        #region 移动队列异步
        /// <summary>
        /// 移动队列异步
        /// </summary>
        /// <param name="para"></param>
        private static async void QueueToIndex(object para)
        {

            // Polls every 10 ms and dequeues only while no prolist item is 下载中 or 已下载. It then
            // fills the same defaults as Add and starts DownloadFile without awaiting it, so
            // polling resumes immediately.
            while (true)
            {
                DownProgress dp = null;

                await Task.Delay(10);
                lock (newsQueue)
                {
                    if (prolist.Where(c => c.DownIngStatus == DownIngEnum.下载中 || c.DownIngStatus == DownIngEnum.已下载
                                                                                  || c.DownIngStatus == DownIngEnum.已下载).Count() < 1)
                    {
                        if (newsQueue.Count > 0)
                        {
                            dp = newsQueue.Dequeue();
                        }
                    }
                }

                if (dp == null)
                    continue;

                if (string.IsNullOrWhiteSpace(dp.InitModel.FileBaseName))
                {
                    SetFileTipName(dp.InitModel);
                }

                if (dp.InitModel.IsImage != true && string.IsNullOrWhiteSpace(dp.InitModel.Dir))
                {
                    if ((dp.InitModel.DownVideoQuantity == "ORIGINAL"))
                    {
                        dp.InitModel.Dir = Common.Global.LocalPath.mp4VideoSaveOne;
                    }
                    else
                    {
                        dp.InitModel.Dir = Common.Global.LocalPath.mp4VideoSave;
                    }
                }

                if (dp.InitModel.IsImage != true && string.IsNullOrWhiteSpace(dp.InitModel.FileBaseName))
                {
                    long vid;
                    if (long.TryParse(dp.InitModel.DownUrl, out vid))
                        dp.InitModel.FileBaseName = vid.ToString();
                    else
                        dp.InitModel.FileBaseName = Guid.NewGuid().ToString();
                }

                if (dp != null)
                {
                    //开始下载
                    DownloadFile(dp, dp);
                }
            }
        }
        #endregion



        #region 检测下载队列是否有文件到准备下载
        /// <summary>
        /// Polls every 10 ms and adds a 100 ms pause while any prolist item is 下载中. Otherwise it
        /// dequeues one item, but only a non-m3u8 item in the 暂停 state is started; any other
        /// dequeued item leaves the queue without being downloaded.
        /// </summary>
        private static async Task DownFile()
        {
            while (true)
            {
                await Task.Delay(10);
                if (prolist.Where(c => c.DownIngStatus == DownIngEnum.下载中).Count() < 1)
                {
                    if (newsQueue == null || newsQueue.Count < 1)
                    {
                        continue;
                    }

                    DownProgress dp = null;
                    // Locks prolist and then newsQueue; any other code that takes both locks must
                    // use the same order, or the two can deadlock.
                    lock (prolist)
                    {
                        lock (newsQueue)
                        {
                            dp = newsQueue.Dequeue();
                        }
                    }

                    if (dp.InitModel.IsM3u8 != true && dp.DownIngStatus == DownIngEnum.暂停)
                    {
                        // If the item's URL is still a dictionary key and the item has a Contrast
                        // partner, the downloader of the Contrast linked to that dictionary entry
                        // is stopped before this download starts. A rewritten URL fails the key
                        // check and skips this step.
                        if (AllFifleDownProgressDictionary.Any(c => c.Key == dp.InitModel.DownUrl) && dp.InitModel.Contrast.Contrast != null)
                        {
                            AllFifleDownProgressDictionary[dp.InitModel.DownUrl].InitModel.Contrast.Contrast.DownLoader.Stop();
                        }

                        if (string.IsNullOrWhiteSpace(dp.InitModel.FileBaseName))
                        {
                            SetFileTipName(dp.InitModel);
                        }

                        if (dp.InitModel.IsImage != true && string.IsNullOrWhiteSpace(dp.InitModel.Dir))
                        {
                            if ((dp.InitModel.DownVideoQuantity == "ORIGINAL"))
                            {
                                dp.InitModel.Dir = Common.Global.LocalPath.mp4VideoSaveOne;
                            }
                            else
                            {
                                dp.InitModel.Dir = Common.Global.LocalPath.mp4VideoSave;
                            }
                        }

                        if (dp.InitModel.IsImage != true && string.IsNullOrWhiteSpace(dp.InitModel.FileBaseName))
                        {
                            dp.InitModel.FileBaseName = dp.InitModel.Vid + "_X" + dp.InitModel.DownVideoQuantity;//文件名
                        }

                        //开始下载
                        DownloadFile(dp, dp);


                    }
                    else if (dp.InitModel.IsM3u8 != true)
                    {
                        continue;
                    }

                }
                else
                {
                    await Task.Delay(100);
                }
            }
        }
   
        #endregion

        #region 下载文件（异步任务）

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="dp">队列中的下载进度实例</param>
        /// <param name="model">新下载任务的下载进度实例</param>
        public static async void DownloadFile(DownProgress dp,DownProgress model)
        {
            // Carries a caught exception into finally, where failure handling runs; when nothing
            // was thrown, finally does nothing.
            Exception exx = null;

            try
            {
                //首先！！！ 获取下载文件大小信息 !!!
                if (dp.InitModel.SendHeartbeatPacket == null || dp.InitModel.SendHeartbeatPacket.Value == 0)
                {
                    string RelativePath = System.Text.RegularExpressions.Regex.Replace(
                        dp.InitModel.DownUrl, @"(?i)http(s)?://(.*?)/", "");
                    var nodeServer = await new Net.NodeServer().GetAsync<CatalogFileInfoOutDto>(
                        Common.Global.Config.LocateApi, new {path = RelativePath},
                        new FilterOfNodeNetLibrarySoftware(true, true), new FilterOfIgnorePlayVid(),
                        new FilterOfUseOwinVersion(UseOwinVersionRandom.MaxOrMin.Max), new FilterOfUseDisk(DiskRandom.MaxOrMin.Max));
                    // A located node replaces DownUrl, and FileClusterPath is cleared before the
                    // size is read from the new URI. When no node is returned, the size is left at
                    // 0.
                    if (nodeServer != null)
                    {
                        dp.InitModel.RemoteFlag = true;
                        dp.InitModel.DownUrl = nodeServer.Output.RequestUri;
                        dp.DownLoader.FileClusterPath.Clear();
                        dp.InitModel.SendHeartbeatPacket =await dp.DownLoader.GetFileSizeAsync(dp.InitModel.DownUrl, dp.InitModel.TimeOut);
                    }
                    else
                    {
                        dp.InitModel.SendHeartbeatPacket = 0;
                    }
                }

                // A size of 0 ends the call here without downloading, without setting 错误 and
                // without any notice, because exx stays null.
                if (dp.InitModel.SendHeartbeatPacket.Value == 0)
                    return;
                // The target is Dir followed by a backslash, and the file name is FileBaseName
                // followed by FileSuffixName.
                await dp.DownLoader.DownloadFileAsync(dp.InitModel.DownUrl, dp.InitModel.Dir + "\\",
                    dp.InitModel.FileBaseName + dp.InitModel.FileSuffixName, dp.InitModel.SendHeartbeatPacket.Value, dp.InitModel.ThreadCount, dp.InitModel.TimeOut, dp.InitModel.ErrorCount,
                    dp.InitModel.Proxy, dp.InitModel.UserAgent,dp.InitModel.SpeedLimit);
            }
            catch (Exception ex)
            {
                exx = ex;
                // The log file name uses the current culture's short date with '/' replaced by
                // '_', so the name varies with locale.
                using (var db = new DbHelper())
                {
                    db.InsertError(new ErrorList()
                    {
                        CreateTime = DateTime.Now,
                        Level = 1,
                        LogFile = "QueueFileHelper" + "_" + DateTime.Now.ToString("d").Replace("/", "_") + ".logs",
                        Message = "",
                        Title = "下载文件大小!",
                        StackTrace = ex.ToString()

                    });
                }
            }
            finally
            {
                if (exx != null)
                {
                    // Dispatcher.Invoke runs the balloon tip on the window's dispatcher thread,
                    // whichever thread reaches this finally.
                    MainModel._main.Dispatcher.Invoke(() =>
                    {
                        MainModel._main.notifyIcon.ShowBalloonTip(5, "", "下载失败：" + exx.Message, System.Windows.Forms.ToolTipIcon.Error);//添加失败提示
                    });

                    dp.DownIngStatus = DownIngEnum.错误;

                    using (var db = new DbHelper())
                    {
                        // Overwrites the history row with the current model, including any
                        // rewritten DownUrl; a null size is stored as 0 and a null UptaTitleVid as
                        // Guid.Empty.
                        db.UpdateHistory(new UpdateHistoryInDto()
                        {
                            CreateTime = dp.InitModel.CreateTime,
                            Dir = dp.InitModel.Dir,
                            DownUrl = dp.InitModel.DownUrl,
                            FileBaseName = dp.InitModel.FileBaseName,
                            FileSuffixName = dp.InitModel.FileSuffixName,
                            Id = dp.InitModel.HistoryId,
                            Size = dp.InitModel.SendHeartbeatPacket == null ? 0 : dp.InitModel.SendHeartbeatPacket.Value,
                            DownStatus = DownIngEnum.错误,
                            TimeOut = dp.InitModel.TimeOut,
                            ThreadCount = dp.InitModel.ThreadCount,
                            ErrorCount = dp.InitModel.ErrorCount,
                            Proxy = dp.InitModel.Proxy,
                            UserAgent = dp.InitModel.UserAgent,
                            ContrastIndex = dp.InitModel.Contrast.Index.ToString(),
                            SpeedLimit = dp.InitModel.SpeedLimit,
                            UptaTitleVid = dp.InitModel.UptaTitleVid == null ? Guid.Empty : dp.InitModel.UptaTitleVid.Value,
                            Vid = dp.InitModel.Vid,
                            DownTime = DateTime.Now.ToTimestamp(),
                            DownVideoQuantity = dp.InitModel.DownVideoQuantity

                        });
                    }

                    // Passes the exception to dp.Error and sets the Message of the object it
                    // returns to the exception's message.
                    dp.Error(exx).Message = exx.Message;
                }
            }
        }

        #endregion
    }
}
