/*
 * Holds the state of one courseware item in a class chapter and handles the user's clicks on it. A
 * click branches on CoursewareType: video types open the media player on a worker task, live types
 * send a join-classroom command through ClientNetProcesser, and every other type is downloaded
 * into a folder keyed by tenant, subject and courseware name. Later clicks on a downloading item
 * toggle between starting and pausing, and a finished document is opened from that folder.
 * Download progress reaches this object through Main.DownProgressEvent, which DownHandle
 * subscribes and the pause branch unsubscribes. OpenLiving awaits SetStudentSignType, checks that
 * the live has begun, then starts or fetches the launch player before joining.
 */
using ClientCommon;
using ClientCommon.Log;
using LanleVia.View;
using Stylet;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;

namespace LanleVia.ViewModel
{
    internal partial class ClassCourseWareViewModel : Stylet.Screen
    {

        #region 构造函数
        /// <summary>
        /// Copies the context identifiers into get-only properties, so they stay fixed for the life
        /// of the view model; IsLock is the only one of them that can change later, through its
        /// notifying setter. The parameters are positional and _classTypeId comes before
        /// _subjectId, so callers must pass them in exactly this order.
        /// </summary>
        public ClassCourseWareViewModel(string _classId,
            string _ctapId,
            string _classTypeId,
            string _subjectId,
            string _modulId,
            string _courseModulId,
            bool isLock,
            string _pypId,
            string chaptId,
            string _chaptName,
            string _courseId,
            bool _isChaptElectiveStatus
            )
        {
            ClassId = _classId;
            CtapId = _ctapId;
            SubjectId = _subjectId;
            ClassTypeId = _classTypeId;
            ModuleId = _modulId;
            CourseModulId = _courseModulId;
            CourseId = _courseId;
            PypId = _pypId;
            ChaptId = chaptId;
            ChaptName = _chaptName;
            IsChaptElectiveStatus = _isChaptElectiveStatus;
            IsLock = isLock;
        }
        #endregion

        #region 属性相关

        #region  全局
        /// <summary>
        /// These identifiers place the item within its class, subject, module, course and chapter;
        /// none of them has a setter after construction.
        /// </summary>
        public string ClassId { get; }
        public string CtapId { get; }
        public string SubjectId { get; }
        public string ClassTypeId { get; }
        public string ModuleId { get; }
        public string CourseModulId { get; }
        public string CourseId { get; }
        public string PypId { get; }
        public string ChaptId { get; }
        public string ChaptName { get; }
        #endregion

        public  bool IsChaptElectiveStatus { get; }
        private bool _isLock;
        public bool IsLock { get => _isLock; set => SetAndNotify(ref _isLock, value); }
        /// <summary>
        /// Several backing fields are typed object, but only the string setter writes them, so the
        /// cast in the getter holds; an unset field reads back as null.
        /// </summary>
        private object _coursewareId;
        public string CoursewareId { get => (string)_coursewareId; set => SetAndNotify(ref _coursewareId, value); }
        private object _coursewareName;
        public string CoursewareName { get => (string)_coursewareName; set => SetAndNotify(ref _coursewareName, value); }

        private TimeSpan _coursewareDuration;
        public TimeSpan CoursewareDuration { get => _coursewareDuration; set => SetAndNotify(ref _coursewareDuration, value); }
        private object _coursewareDurationText;
        public string CoursewareDurationText { get => (string)_coursewareDurationText; set => SetAndNotify(ref _coursewareDurationText, value); }
        /// <summary>
        /// These plain auto properties raise no change notification, so bound views do not see
        /// later writes. CoursewareDownloadUrl also supplies the file extension in DownHandle and
        /// is cleared when a download completes.
        /// </summary>
        public string CoursewareDownloadUrl { get; set; }
        public string Vid { get; set; }
        private object _coursewareVideoProvider;
        public string CoursewareVideoProvider { get => (string)_coursewareVideoProvider; set => SetAndNotify(ref _coursewareVideoProvider, value); }
        public string CoursewareLiveUrl { get; set; }
        public string PaperId { get; set; }
        private bool _coursewareElectiveStatus;
        public bool CoursewareElectiveStatus { get => _coursewareElectiveStatus; set => SetAndNotify(ref _coursewareElectiveStatus, value); }
        private bool _keepStatus;
        public bool KeepStatus { get => _keepStatus; set => SetAndNotify(ref _keepStatus, value); }
        private object _coursewareType;
        public string CoursewareType { get => (string)_coursewareType; set => SetAndNotify(ref _coursewareType, value); }
        private object _coursewareStartTime;
        public string CoverwareStartTime { get => (string)_coursewareStartTime; set => SetAndNotify(ref _coursewareStartTime, value); }
        private object _coursewareEndTime;
        public string CoursewareEndTime { get => (string)_coursewareEndTime; set => SetAndNotify(ref _coursewareEndTime, value); }
        private object _coursewareBeginState;
        public string CoursewareBeginState { get => (string)_coursewareBeginState; set => SetAndNotify(ref _coursewareBeginState, value); }
        private object _remindStatus;
        public string RemindStatus { get => (string)_remindStatus; set => SetAndNotify(ref _remindStatus, value); }
        private object _remindStatusName;
        public string RemindStatusName { get => (string)_remindStatusName; set => SetAndNotify(ref _remindStatusName, value); }
        public string CoursewareHandoutOnlineUrl { get; set; }
        private int _studyDuration;
        public int StudyDuration { get => _studyDuration; set => SetAndNotify(ref _studyDuration, value); }
        private object _studyStatus;
        public string StudyStatus { get => (string)_studyStatus; set => SetAndNotify(ref _studyStatus, value); }
        private int _knowledgeStarLevel;
        public int KnowledgeStarLevel { get => _knowledgeStarLevel; set => SetAndNotify(ref _knowledgeStarLevel, value); }

        /// <summary>
        /// The list starts out empty rather than null, so a binding has a collection to read before
        /// any star levels are filled in.
        /// </summary>
        private ObservableCollection<string> _knowledgeStarLevelList = new ObservableCollection<string>();
        public ObservableCollection<string> KnowledgeStarLevelList { get => _knowledgeStarLevelList; set => SetAndNotify(ref _knowledgeStarLevelList, value); }
        private object _coursewareSource;
        public string CoursewareSource { get => (string)_coursewareSource; set => SetAndNotify(ref _coursewareSource, value); }
        private object _paper;
        public ClassCourseWarePaperViewModel Paper { get => (ClassCourseWarePaperViewModel)_paper; set => SetAndNotify(ref _paper, value); }

        private double _studyPercentage;

        /// <summary>
        /// 已学百分比
        /// </summary>
        public double StudyPercentage { get => _studyPercentage; set => SetAndNotify(ref _studyPercentage, value); }

        private bool _isJoinDown;
        /// <summary>
        /// 标记下载状态
        /// </summary>
        public bool IsJoinDown { get => _isJoinDown; set => SetAndNotify(ref _isJoinDown, value); }
        private bool _isDownComplete;
        /// <summary>
        /// 标记完成
        /// </summary>
        public bool IsDownComplete { get => _isDownComplete; set => SetAndNotify(ref _isDownComplete, value); }
        /// <summary>
        /// Holds an integer copy of the received percentage from progress messages; the cast
        /// truncates, so 99.7 shows as 99.
        /// </summary>
        private int _downPercentage;
        /// <summary>
        /// 下载百分比
        /// </summary>
        public int DownPercentage { get => _downPercentage; set => SetAndNotify(ref _downPercentage, value); }

        /// <summary>
        /// DownBorderMouseButton sets this true when it starts a download and false when it pauses,
        /// and the error path also resets it to false; each click tests it to choose between
        /// starting and pausing.
        /// </summary>
        private bool _isDownSuspend;
        /// <summary>
        /// 是否暂停
        /// </summary>
        public bool IsDownSuspend { get => _isDownSuspend; set => SetAndNotify(ref _isDownSuspend, value); }

        /// <summary>
        /// 是否有试题
        /// </summary>
        public bool PaperStatus { get; set; }

        #endregion

        #region  方法

        #region 界面交互相关

        /// <summary>
        /// Dispatches a click on the item by its type; main supplies the tenant id for the folder
        /// path and the progress event, and _subjectName becomes one folder level.
        /// </summary>
        public void DownBorderMouseButton(Main main, string _subjectName)
        {
            if (CoursewareType == CourseWareTypeCode.TYPE_VIDEO)
            {
                // Opening media runs on a thread-pool task so the caller is not blocked; both
                // video types take the same path.
                Task.Run(() => OpenMedia());
            }
            else if (CoursewareType == CourseWareTypeCode.TYPE_VIDEO_AGAIN)
            {
                Task.Run(() => OpenMedia());
            }
            else if (CoursewareType == CourseWareTypeCode.TYPE_LIVE || CoursewareType == CourseWareTypeCode.TYPE_LIVE_OFFLINE_AVAILABLE)
            {
                // Live items join directly by lesson id, without the begin-state and player checks
                // that OpenLiving makes.
                ClientNetProcesser.SendClientLink(Command.JoinClassRoom, new
                {
                    lessonId = CoursewareId
                });
            }
            else
            {
                // Builds a path such as <current dir>\download\t1\Math\Ch1\ for tenant t1, subject
                // Math and courseware Ch1; the trailing backslash lets DownHandle append a file
                // name directly.
                string folderPath = Directory.GetCurrentDirectory() + "\\download\\" + main.CurrentLogin.Result.TenantId + "\\" + _subjectName + "\\" + CoursewareName + "\\";
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                // DownHandle reads CurrentSubjectName back to rebuild this same folder, so both
                // globals must be set before it is called.
                GlobalConfig.GetGlobalConfig().CurrentDownLoad = this;
                GlobalConfig.GetGlobalConfig().CurrentSubjectName = _subjectName;
                // Only document items are acted on once complete; a completed item of any other
                // non-video, non-live type does nothing on click.
                if (IsDownComplete)
                {
                    if (CoursewareType == CourseWareTypeCode.TYPE_DOC)
                    {
                        // Queues the open on the UI dispatcher at Background priority; the
                        // callback must return an object, hence the return of null.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(delegate
                            {
                                try
                                {
                                    string docUrl = string.Empty;
                                    // Takes the first file whose full path does not contain "tmp",
                                    // in the order Directory.GetFiles returns them. If no file
                                    // qualifies, docUrl stays empty, Process.Start throws, and the
                                    // catch writes the exception to the console.
                                    var files = Directory.GetFiles(folderPath);
                                    foreach (var item in files)
                                    {
                                        var fileName = item.ToString();
                                        if (!fileName.Contains("tmp"))
                                        {
                                            docUrl = fileName;
                                            break;
                                        }
                                    }
                                    Process.Start(docUrl);
                                }
                                catch (Exception ex)
                                { Console.WriteLine(ex); }
                                return null;
                            }), null);
                    }
                }
                else
                {
                    if (!IsDownSuspend)
                    {
                        // The flag is set before DownHandle starts, so the next click takes the
                        // pause branch.
                        IsDownSuspend = true;
                        DownHandle(main);
                    }
                    else
                    {
                        Logger.Debug("暂停下载");
                        IsDownSuspend = false;
                        //暂停
                        PauseDownLoad();
                        // Unsubscribing stops later progress messages from updating this item;
                        // resuming goes back through DownHandle, which subscribes again.
                        main.DownProgressEvent -= MainWindow_DownProgressEvent;
                        //暂停后关闭播放器
                        CloseMediaWithCourseId(CoursewareId);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when SetStudentSignType fails. Otherwise it returns true, even if the
        /// live has not begun or the player could not be started, after alerting the user or
        /// joining the classroom.
        /// </summary>
        public async Task<bool> OpenLiving(System.Windows.Window window, string className)
        {
            if (await SetStudentSignType(CoursewareId))
            {
                if (CoursewareBeginState == CourseWareBeginStateCode.BEGIN_YES)
                {
                    if (GlobalConfig.GetGlobalConfig().IsLaunchPlayer)
                    {
                        EnumCheckClient result = GlobalConfig.GetGlobalConfig().LaunchPlayerCheck;
                        // Each case rechecks the flags in LaunchPlayerInfo. When those flags do
                        // not match the case, no branch runs and nothing happens.
                        switch (result)
                        {
                            case EnumCheckClient.HasInstallIsRunning:
                                if (GlobalConfig.GetGlobalConfig().LaunchPlayerInfo.HasInstall == true && GlobalConfig.GetGlobalConfig().LaunchPlayerInfo.IsRunning == false)
                                {
                                    // DownloadFile is synchronous and writes LaunchPlayer.exe into
                                    // the current directory, replacing any existing copy.
                                    // Exceptions it throws are not caught here and surface through
                                    // the returned task.
                                    new WebClient().DownloadFile(
                                    GlobalConfig.GetGlobalConfig().LiveDto.Client.ClientUrl,
                                    Environment.CurrentDirectory + "\\LaunchPlayer.exe");

                                    // The process is started and the join command is sent only
                                    // when the file exists; otherwise two notices are shown
                                    // instead.
                                    if (File.Exists(Environment.CurrentDirectory + "\\LaunchPlayer.exe"))
                                    {
                                        Service.StartProcess();
                                        ClientNetProcesser.SendClientLink(Command.JoinClassRoom, new
                                        {
                                            lessonId = CoursewareId
                                        });
                                    }
                                    else
                                    {
                                        ShowAlert("必要文件缺失，请重试");
                                        MessageWindow mw = new MessageWindow("上课助手云客户端正在下载，点击“上课学\"\"加入直播上课");
                                        mw.Owner = window;
                                        mw.DialogShowEvent += Mw_DialogShowEvent;
                                        void Mw_DialogShowEvent(object obj, System.Windows.Forms.DialogResult e)
                                        {
                                            //如果需要重新试还是需要提醒
                                        }
                                        mw.Title = "温馨提示";
                                        mw.ShowDialog();
                                    }
                                }
                                else if (GlobalConfig.GetGlobalConfig().LaunchPlayerInfo.HasInstall == true && GlobalConfig.GetGlobalConfig().LaunchPlayerInfo.IsRunning == true)
                                {
                                    ClientNetProcesser.SendClientLink(Command.JoinClassRoom, new
                                    {
                                        lessonId = CoursewareId
                                    });
                                }
                                break;

                            // Here the player is not installed, so it follows the same download,
                            // start and join sequence as the installed-but-not-running branch
                            // above.
                            case EnumCheckClient.HasNotInstall:
                                if (GlobalConfig.GetGlobalConfig().LaunchPlayerInfo.HasInstall == false)
                                {
                                    new WebClient().DownloadFile(
                                    GlobalConfig.GetGlobalConfig().LiveDto.Client.ClientUrl,
                                    Environment.CurrentDirectory + "\\LaunchPlayer.exe");

                                    if (File.Exists(Environment.CurrentDirectory + "\\LaunchPlayer.exe"))
                                    {
                                        Service.StartProcess();
                                        ClientNetProcesser.SendClientLink(Command.JoinClassRoom, new
                                        {
                                            lessonId = CoursewareId
                                        });
                                    }
                                    else
                                    {
                                        ShowAlert("必要文件缺失，请重试");
                                        MessageWindow mw = new MessageWindow("上课助手云客户端正在下载，点击“上课学\"\"加入直播上课");
                                        mw.Owner = window;
                                        mw.DialogShowEvent += Mw_DialogShowEvent;
                                        void Mw_DialogShowEvent(object obj, System.Windows.Forms.DialogResult e)
                                        {
                                            //如果需要重新试还是需要提醒
                                        }
                                        mw.Title = "温馨提示";
                                        mw.ShowDialog();
                                    }
                                }
                                break;

                            // An installed player that is not running is started without
                            // downloading it again, and then the join command is sent.
                            case EnumCheckClient.HasInstallNotRunning:
                                if (GlobalConfig.GetGlobalConfig().LaunchPlayerInfo.HasInstall == true && GlobalConfig.GetGlobalConfig().LaunchPlayerInfo.IsRunning == false)
                                {
                                    Service.StartProcess();
                                    ClientNetProcesser.SendClientLink(Command.JoinClassRoom, new
                                    {
                                        lessonId = CoursewareId
                                    });
                                }
                                break;

                            default: break;
                        }
                    }
                    else
                    {
                        // When IsLaunchPlayer is false, the user is asked whether to download the
                        // client; the dialog shows the client URL, and only an OK result starts
                        // the download.
                        MessageWindow mw = new MessageWindow($"是否下载上课助手云客户端：{GlobalConfig.GetGlobalConfig().LiveDto.Client.ClientUrl}");
                        mw.Owner = window;
                        mw.DialogShowEvent += Mw_DialogShowEvent;
                        void Mw_DialogShowEvent(object obj, System.Windows.Forms.DialogResult e)
                        {
                            if (e == System.Windows.Forms.DialogResult.OK)
                            {
                                string url = GlobalConfig.GetGlobalConfig().LiveDto.Client.ClientUrl;
                                // The download runs on a worker task so the dialog callback
                                // returns at once. Failures are reported through ShowAlert, which
                                // shows its window on the UI thread.
                                Task.Run(() =>
                                {
                                    try
                                    {
                                        new WebClient().DownloadFile(url, Environment.CurrentDirectory + "\\LaunchPlayer.exe");
                                        if (File.Exists(Environment.CurrentDirectory + "\\LaunchPlayer.exe"))
                                        {
                                            Service.StartProcess();
                                            MessageWindow mw1 = new MessageWindow("下载完成，是否进入教室");
                                            mw1.DialogShowEvent += Mw1_DialogShowEvent;
                                            // After a successful download, the classroom is joined
                                            // only if the user confirms the second dialog with OK.
                                            void Mw1_DialogShowEvent(object sender1, System.Windows.Forms.DialogResult e1)
                                            {
                                                if (e1 == System.Windows.Forms.DialogResult.OK)
                                                {
                                                    ClientNetProcesser.SendClientLink(Command.JoinClassRoom, new
                                                    {
                                                        lessonId = CoursewareId
                                                    });
                                                }
                                            }

                                            mw1.Title = "温馨提示";
                                            // 下载在后台线程上，窗口在界面线程上显示
                                            System.Windows.Application.Current.Dispatcher.Invoke(() => mw1.ShowDialog());
                                        }
                                        else
                                        {
                                            ShowAlert("必要文件缺失，请重试");
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ShowAlert("未知错误，" + ex.Message);
                                    }
                                });
                            }
                        }

                        mw.Title = "温馨提示";
                        mw.ShowDialog();
                    }
                }
                else
                {
                    // Before the live begins, only an alert is shown, and the method still returns
                    // true.
                    ShowAlert("直播暂未开始，请耐心等待");
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Shows a modal message owned by the main window. Dispatcher.Invoke shows it on the UI
        /// thread and blocks the calling thread until the dialog closes.
        /// </summary>
        private void ShowAlert(string msg)
        {
            MessageWindow messageWindow = new MessageWindow(msg);
            // 也从后台线程提示：窗口在界面线程上显示
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                messageWindow.Owner = System.Windows.Application.Current.MainWindow;
                messageWindow.ShowDialog();
            });
        }

        #endregion

        #region 课件下载相关

        /// <summary>
        /// Starts the download for this item. It rebuilds the folder from the global subject name,
        /// subscribes the progress handler, marks the item as downloading, then picks the file or
        /// video download by type.
        /// </summary>
        private void DownHandle(Main main)
        {
            try
            {
                string folderPath = Directory.GetCurrentDirectory() + "\\download\\" + main.CurrentLogin.Result.TenantId + "\\" + GlobalConfig.GetGlobalConfig().CurrentSubjectName + "\\" + CoursewareName + "\\";
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                //下载进度
                main.DownProgressEvent += MainWindow_DownProgressEvent;
                IsJoinDown = true;
                if (CoursewareType == CourseWareTypeCode.TYPE_DOC)
                {
                    // 文件类型取自下载地址
                    string fileType = CoursewareDownloadUrl?.Split('.')?.LastOrDefault();
                    DownLoadFile(main, folderPath + CoursewareName + "." + fileType);
                }
                else
                {
                    DownLoadVideo(main);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are written to the console only; the handler subscription and
                // IsJoinDown set before the failure stay as they are.
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Main raises one event for all downloads, so every subscribed item receives every message
        /// and keeps only those whose Id matches its CoursewareId.
        /// </summary>
        private void MainWindow_DownProgressEvent(object sender, DownMessage message)
        {

            if (CoursewareId.Equals(message.Id))
            {
                DownPercentage = (int)message.RecivedPercentage;
                // An error result resets all three download flags so the next click starts a fresh
                // download. The handler stays subscribed, and the completion test below still runs
                // on the same message.
                if (message.Result == "error")
                {
                    System.Windows.MessageBox.Show(CoursewareName + "保存失败,请重新下载");
                    IsDownComplete = false;
                    IsJoinDown = false;
                    IsDownSuspend = false;
                }
                // A download counts as complete when it reaches 100 percent with a positive total
                // length, or when both the total and received lengths are zero; for example, total
                // 2048 at 100 percent completes. Completion clears the download URL and sets
                // IsDownComplete, so the next click opens the file instead of downloading.
                if ((message.RecivedPercentage == 100 && message.TotalLength > 0) || (message.TotalLength == 0 && message.RecivedLength == 0))
                {
                    CoursewareDownloadUrl = string.Empty;
                    IsDownComplete = true;
                    IsJoinDown = false;
                }
            }
        }

        #endregion

        #endregion
    }
}
