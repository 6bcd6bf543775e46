/*
 * Tracks the programs running on the machine and schedules an end-of-lesson check while a lesson
 * is shown in either a WinForms form or a WPF window. Both StartMoinitoring overloads store the
 * lesson context in static fields and start three System.Timers.Timer instances whose Elapsed
 * handlers run on thread-pool threads. Every 5 s RecordSoftCache refreshes RecordSoftList from
 * Process.GetProcesses. The end-of-lesson timer first fires after 60 s and calls PostCloseLive,
 * which calls StopMoinitoring and stops all three timers. Alert shows a countdown dialog on the UI
 * thread of the given form while the calling thread waits.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Security.Cryptography;
using System.IO;
using System.Media;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Drawing;
using ClientCommon.ApiDto;
using System.Windows;

namespace LanleVia.Common
{
    /// <summary>
    /// 课程监控
    /// </summary>
    class MonitoringUtil
    {
        /// <summary>
        /// All state in this class is static, so only one monitoring session exists at a time and
        /// these references always point to the timers from the latest StartMoinitoring call.
        /// </summary>
        private static System.Timers.Timer RecordSoftCacheTimer;
        private static System.Timers.Timer MonitorTimer;
        private static System.Timers.Timer TestLiveCloseTimer;

        private static long classId;
        private static int coursewareId;
        private static System.Windows.Forms.Form form;
        private static userinfoResponse userModel;
        private static string className;
        private static string coursewareName;
        private static bool Runing;
        private static FormWindowState mainFormWindowsState;

        private static FileSystemWatcher watcher;

        private static Window window;

        /// <summary>
        /// 是否是WPF窗口
        /// </summary>
        private static bool isWpfWindow = false;

        /// <summary>
        /// Holds one entry per process name and executable path pair. RecordSoftCache writes it
        /// from a timer thread without any locking.
        /// </summary>
        private static List<RecordSoftListDto> recordSoftList = new List<RecordSoftListDto>();

        /// <summary>
        /// The setter replaces the list outright; RecordSoftCache reads it through this property,
        /// so a replacement list is used from the next tick.
        /// </summary>
        public static List<RecordSoftListDto> RecordSoftList
        {
            get => recordSoftList;
            set => recordSoftList = value;
        }

        /// <summary>
        /// WinForms entry point: it keeps the host form and its window state and leaves the WPF
        /// fields unchanged. Each call creates new timers and overwrites the old references, so
        /// StopMoinitoring can only stop the newest set.
        /// </summary>
        public static void StartMoinitoring(long _classId, int _coursewareId, System.Windows.Forms.Form _form, userinfoResponse _userModel, FormWindowState _mainFormWindowsState, string _clssName = "", string _coursewareName = "")
        {
            classId = _classId;
            coursewareId = _coursewareId;
            form = _form;
            userModel = _userModel;
            mainFormWindowsState = _mainFormWindowsState;
            className = _clssName;
            coursewareName = _coursewareName;
            Runing = true;

            // Interval, AutoReset and Enabled are all set before Start, so the timer ticks every 5
            // s until stopped.
            RecordSoftCacheTimer = new System.Timers.Timer(5 * 1000);
            RecordSoftCacheTimer.Elapsed += (sender, e) => RecordSoftCache(sender);
            RecordSoftCacheTimer.Interval = 5 * 1000;
            RecordSoftCacheTimer.AutoReset = true;
            RecordSoftCacheTimer.Enabled = true;
            RecordSoftCacheTimer.Start();

            MonitorTimer = new System.Timers.Timer(5 * 1000);
            MonitorTimer.Elapsed += (sender, e) => Monitor(sender);
            MonitorTimer.Interval = 5 * 1000;
            MonitorTimer.AutoReset = true;
            MonitorTimer.Enabled = true;
            MonitorTimer.Start();

            // The constructor's 1 s value is overwritten by the 60 s Interval before the timer is
            // enabled, so the first tick comes 60 s after start.
            TestLiveCloseTimer = new System.Timers.Timer(1000);
            TestLiveCloseTimer.Elapsed += (sender, e) => TestLiveCloseTimerEvent(sender);
            TestLiveCloseTimer.Interval = 60 * 1000;
            TestLiveCloseTimer.AutoReset = true;
            TestLiveCloseTimer.Enabled = true;
            TestLiveCloseTimer.Start();
        }

        /// <summary>
        /// WPF entry point: it keeps the Window and the isWpfWindow flag instead of a form and
        /// window state, then starts the same three timers as the WinForms overload.
        /// </summary>
        public static void StartMoinitoring(long _classId, int _coursewareId, Window _window, bool _isWpfWindow, userinfoResponse _userModel, string _clssName = "", string _coursewareName = "")
        {
            classId = _classId;
            coursewareId = _coursewareId;
            window = _window;
            isWpfWindow = _isWpfWindow;
            userModel = _userModel;
            className = _clssName;
            coursewareName = _coursewareName;
            Runing = true;

            RecordSoftCacheTimer = new System.Timers.Timer(5 * 1000);
            RecordSoftCacheTimer.Elapsed += (sender, e) => RecordSoftCache(sender);
            RecordSoftCacheTimer.Interval = 5 * 1000;
            RecordSoftCacheTimer.AutoReset = true;
            RecordSoftCacheTimer.Enabled = true;
            RecordSoftCacheTimer.Start();

            MonitorTimer = new System.Timers.Timer(5 * 1000);
            MonitorTimer.Elapsed += (sender, e) => Monitor(sender);
            MonitorTimer.Interval = 5 * 1000;
            MonitorTimer.AutoReset = true;
            MonitorTimer.Enabled = true;
            MonitorTimer.Start();

            TestLiveCloseTimer = new System.Timers.Timer(1000);
            TestLiveCloseTimer.Elapsed += (sender, e) => TestLiveCloseTimerEvent(sender);
            TestLiveCloseTimer.Interval = 60 * 1000;
            TestLiveCloseTimer.AutoReset = true;
            TestLiveCloseTimer.Enabled = true;
            TestLiveCloseTimer.Start();
        }

        /// <summary>
        /// 停止监控
        /// </summary>
        public static void StopMoinitoring()
        {
            // Stopping a null timer is skipped, so this can run before any StartMoinitoring call
            // or more than once.
            Runing = false;
            if (RecordSoftCacheTimer != null)
            {
                RecordSoftCacheTimer.Stop();
            }
            if (MonitorTimer != null)
            {
                MonitorTimer.Stop();
            }
            if (TestLiveCloseTimer != null)
            {
                TestLiveCloseTimer.Stop();
            }
        }

        /// <summary>
        /// 记录软件缓存
        /// </summary>
        /// <param name="object"></param>
        private static void RecordSoftCache(object @object)
        {
            try
            {
                // Only entries for processes in this snapshot are touched, so pairs added on
                // earlier ticks stay in the list after those processes end.
                foreach (Process p in Process.GetProcesses())
                {
                    try
                    {
                        // Reading MainModule can throw for processes this one may not inspect; the
                        // inner catch then skips just that process and the loop goes on.
                        if (p.HasExited)
                        {
                            //此进程已结束  
                            RecordSoftList.RemoveAll(r => r.ProcName == p.ProcessName && r.ProcPath == p.MainModule.FileName);
                        }
                        else
                        {
                            //记录软件缓存
                            RecordSoftList.RemoveAll(r => r.ProcName == p.ProcessName && r.ProcPath == p.MainModule.FileName);
                            // Removing before adding keeps the name and path pair unique. If
                            // reading the path throws at this point, the removed entry is not
                            // added back on this tick.
                            RecordSoftList.Add(new RecordSoftListDto()
                            {
                                ProcName = p.ProcessName,
                                ProcPath = p.MainModule.FileName
                            });
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// 监视电脑情况
        /// </summary>
        /// <param name="object"></param>
        private static void Monitor(object @object)
        {
            // The handler does nothing but call Start on its own timer, which is already enabled
            // and auto-resetting.
            if (MonitorTimer != null)
            {
                MonitorTimer.Start();
            }
        }

        /// <summary>
        /// 测试直播是否已经下课了
        /// </summary>
        /// <param name="object"></param>
        private static void TestLiveCloseTimerEvent(object @object)
        {
            // PostCloseLive stops every timer, including this one, so with the 60 s interval this
            // handler runs once per session.
            PostCloseLive();
        }

        /// <summary>
        /// 提醒且固定秒数关闭
        /// </summary>
        /// <param name="content"></param>
        /// <param name="buttoncontent"></param>
        /// <param name="closeAction"></param>
        /// <param name="form"></param>
        /// <param name="seconde"></param>
        private static void Alert(string content, string buttoncontent, Action closeAction, System.Windows.Forms.Form form, int seconde)
        {
            // These locals are declared outside the try so the finally block can stop the sound
            // and close the dialog on every exit path, including the early return.
            System.Media.SoundPlayer player = null;
            System.Windows.Forms.Form alertForm = null;
            System.Windows.Forms.Button button = null;
            try
            {
                try
                {
                    // A failure to play the sound is swallowed, so the dialog still appears
                    // without audio.
                    player = new System.Media.SoundPlayer();
                    player.Stream = Properties.Resources.msg;
                    player.PlayLooping();
                }
                catch { }

                // With no usable owner form there is nothing to Invoke on, so the method returns
                // and the finally block stops the looping sound.
                if (form == null || form.IsDisposed)
                {
                    return;
                }

                // Invoke blocks until the dialog is built, so button is already set when the
                // countdown loop checks it. The button is disabled and the form has no control
                // box, so the user cannot dismiss it.
                form.Invoke(new Action(() =>
                {
                    alertForm = new System.Windows.Forms.Form()
                    {
                        Text = "Alert",
                        TopMost = true,
                        ShowInTaskbar = false,
                        ControlBox = false,
                        FormBorderStyle = FormBorderStyle.FixedDialog,
                        StartPosition = FormStartPosition.CenterParent,
                        Width = 420,
                        Height = 200
                    };
                    var label = new System.Windows.Forms.Label()
                    {
                        Dock = DockStyle.Fill,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Text = content
                    };
                    button = new System.Windows.Forms.Button()
                    {
                        Dock = DockStyle.Bottom,
                        Height = 40,
                        Enabled = false,
                        Text = buttoncontent
                    };
                    alertForm.Controls.Add(label);
                    alertForm.Controls.Add(button);
                    alertForm.Show(form);
                }));

                //倒计时
                while (seconde > 0 && button != null)
                {
                    // remain is a fresh copy on each pass, so every queued update shows its own
                    // number. For seconde = 3 the button reads "text 3s", "text 2s", "text 1s" one
                    // second apart, then the loop ends. If seconde is 0 or less, closeAction runs
                    // at once.
                    int remain = seconde;
                    form.Invoke(new Action(() => button.Text = buttoncontent + " " + remain + "s"));
                    // The wait happens on the calling thread. Called on the UI thread, it would
                    // block that thread for the whole countdown, so it is meant to run off the UI
                    // thread.
                    Thread.Sleep(1000);
                    seconde--;
                }

                // closeAction runs on the calling thread, not through Invoke. If it throws, the
                // finally block still cleans up and the exception propagates.
                if (closeAction != null)
                {
                    closeAction();
                }
            }
            finally
            {
                try
                {
                    if (player != null)
                    {
                        player.Stop();
                        player.Dispose();
                    }
                }
                catch { }

                try
                {
                    // The dialog is closed through the owner form's thread, and only while that
                    // form still exists, because WinForms controls must be touched on their UI
                    // thread.
                    if (alertForm != null && form != null && !form.IsDisposed)
                    {
                        form.Invoke(new Action(() => alertForm.Close()));
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 直播下课
        /// </summary>
        private static void PostCloseLive()
        {
            // Any exception from stopping the timers is swallowed, so a timer tick never ends in
            // an unhandled exception.
            try
            {
                //已下课
                StopMoinitoring();
            }
            catch { }
        }

        /// <summary>
        /// 监视文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
        }
    }
}
