using CefSharp;
using ClientCommon.ApiDto;
using ClientCommon.Dto;
using ClientCommon.Helper;
using ClientCommon.Model;
using ClientCommon.Service;
using Common.Data;
using LanleVia.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace LanleVia
{
    public partial class Play
    {
        /// <summary>
        /// 服务端给出的播放地址
        /// </summary>
        private string flashvars;

        /// <summary>
        /// 课件所在的班级、模块、课程、章节
        /// </summary>
        private CourseWareRelativeInfo relativeInfo;

        /// <summary>
        /// 本次播放记录的开始时间与已观看的秒数
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// lastPosition is the position in whole seconds at the previous tick. watchedSeconds only
        /// grows from forward play.
        /// </summary>
        private long watchedSeconds;
        private long lastPosition;
        private bool isPlaying;

        /// <summary>
        /// 正在作答的关键帧试卷
        /// </summary>
        private keyframe examFrame;

        /// <summary>
        /// 视频 vid
        /// </summary>
        public string VideoId { get; private set; }

        /// <summary>
        /// 播放的课件Id
        /// </summary>
        public string PlayId { get; set; }

        /// <summary>
        /// 课件所在班级Id
        /// </summary>
        public string ClassId { get; private set; }

        /// <summary>
        /// 视频的关键帧（到点弹出的随堂试卷）
        /// </summary>
        public List<keyframe> KeyFrames { get; private set; } = new List<keyframe>();

        /// <summary>
        /// 当前弹出试卷的题目
        /// </summary>
        public List<QuestionInfo> PaperQuestions { get; set; } = new List<QuestionInfo>();

        /// <summary>
        /// 执行播放页面的脚本
        /// </summary>
        public void JsExcut(string script)
        {
            this.webBrowser.ExecuteScriptAsync(script);
        }

        /// <summary>
        /// 作答结束，继续播放
        /// </summary>
        public void ContinuePlay()
        {
            // The player and button change on the form thread, so this can be called from other
            // threads.
            this.BeginInvoke((Action)(() =>
            {
                this.videoUserControl.play();
                this.isPlaying = true;
                this.playButton.Text = "暂停";
            }));
        }

        /// <summary>
        /// 打开本视频试卷的答题记录窗口（showpart 非空时显示当前预览的文档图片）
        /// </summary>
        public void ShowAnswerRecords(string classId, string showpart, int pageIndex, string videoId)
        {
            // The window is opened on the form thread.
            this.BeginInvoke((Action)(() => OpenRecords(showpart)));
        }

        private void Play_Load(object sender, EventArgs e)
        {
            // relativeInfo may be null; ClassId and the saved record fields are then null.
            relativeInfo = ApiHelper.GetCourseWareRelativeInfo(PlayId, null).Data;
            ClassId = relativeInfo?.classId;
            // KeyFrames is never null: it is an empty list when the request gives no data.
            KeyFrames = this.GetVideoPoint(PlayId).Data?.data ?? new List<keyframe>();
            // Both ids are escaped, and a null id becomes an empty query value.
            this.webBrowser.Load(ConfigurationManager.AppSettings["playUrl"] + "?coursewareId=" + Uri.EscapeDataString(PlayId ?? "") + "&vid=" + Uri.EscapeDataString(VideoId ?? ""));
            this.videoUserControl.OnMediaOpened = MediaOpened;
            this.videoUserControl.OnMediaEnded = MediaEnded;
            // 打开失败：打开时即失败，或播放器随后报告出错（尚未打开）
            this.videoUserControl.OnMediaOpenFailed = () => this.BeginInvoke((Action)(() => ShowMessagePlay("视频打开失败", "提示", this)));
            // Viewing time is counted from the open attempt.
            startTime = DateTime.Now;
            // A return of 0 means the open failed. The message is shown and the timer never
            // starts, so there is no progress and no paper pops up.
            if (this.videoUserControl.open(flashvars, 0, ClientRun.SystemConfig.BitRate, null, 0) == 0)
            {
                this.videoUserControl.OnMediaOpenFailed();
                return;
            }
            this.playTimer.Start();
        }

        private void Play_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped first so no tick adds seconds after the record is saved.
            this.playTimer.Stop();
            SavePlayRecord();
            this.videoUserControl.closeWpfControl();
        }

        /// <summary>
        /// 视频已打开：进度条、音量、倍速
        /// </summary>
        private void MediaOpened(TimeSpan duration)
        {
            this.BeginInvoke((Action)(() =>
            {
                // The duration is cut to whole seconds; e.g. 90.7 s gives a maximum of 90.
                this.progressBar.Maximum = (int)duration.TotalSeconds;
                this.videoUserControl.setVolume(this.volumeBar.Value);
                // Invariant culture reads "1.5" the same under any system locale; text that isn't
                // a number throws.
                this.videoUserControl.setSpeedRatio(double.Parse(this.speedBox.Text, CultureInfo.InvariantCulture));
                this.isPlaying = true;
            }));
        }

        /// <summary>
        /// 播放结束：保存并上传播放记录
        /// </summary>
        private void MediaEnded(object sender, EventArgs e)
        {
            this.BeginInvoke((Action)(() =>
            {
                // One last tick counts the final seconds before the record is saved.
                playTimer_Tick(this, EventArgs.Empty);
                this.isPlaying = false;
                this.playButton.Text = "播放";
                SavePlayRecord();
            }));
        }

        private void playTimer_Tick(object sender, EventArgs e)
        {
            long seconds = (long)this.videoUserControl.GetCurPosition().TotalSeconds;
            // 只计入播放前进的时长，拖动不算观看
            if (isPlaying && seconds > lastPosition && seconds - lastPosition <= 5)
            {
                watchedSeconds += seconds - lastPosition;
            }
            lastPosition = seconds;
            // The value is clamped because a ProgressBar throws when Value goes above Maximum.
            this.progressBar.Value = (int)Math.Min(this.progressBar.Maximum, seconds);
            // "mm" is only the minutes part, so 3725 s shows as 02:05.
            this.timeLabel.Text = TimeSpan.FromSeconds(seconds).ToString(@"mm\:ss") + " / " + TimeSpan.FromSeconds(this.progressBar.Maximum).ToString(@"mm\:ss");
            // examFrame is skipped so the paper now shown does not pop up again on the next ticks.
            var frame = KeyFrames.FirstOrDefault(k => !k.isDone && k != examFrame && seconds >= k.keyframeTime);
            if (isPlaying && frame != null)
            {
                // 到关键帧：暂停并在播放页面弹出试卷
                examFrame = frame;
                this.videoUserControl.pause();
                this.isPlaying = false;
                this.playButton.Text = "播放";
                // Questions are loaded before showExam runs; the list is empty when there is no
                // data.
                PaperQuestions = this.GetPaperQuestionList("", frame.paperId).Data?.data ?? new List<QuestionInfo>();
                // Serializing gives a quoted, escaped script string for the paper id.
                JsExcut("showExam(" + JsonConvert.SerializeObject(frame.paperId) + ")");
            }
        }

        private void playButton_Click(object sender, EventArgs e)
        {
            if (isPlaying)
            {
                this.videoUserControl.pause();
                this.playButton.Text = "播放";
            }
            else
            {
                this.videoUserControl.play();
                this.playButton.Text = "暂停";
            }
            isPlaying = !isPlaying;
        }

        private void progressBar_Scroll(object sender, EventArgs e)
        {
            this.videoUserControl.setPosition(this.progressBar.Value);
            // lastPosition moves to the drag target so the jump is not counted as watched.
            lastPosition = this.progressBar.Value;
        }

        private void speedBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.videoUserControl.setSpeedRatio(double.Parse(this.speedBox.Text, CultureInfo.InvariantCulture));
        }

        private void volumeBar_MouseDown(object sender, MouseEventArgs e)
        {
            // The top of the bar is 100 and the bottom is 0; with height 100, a click at Y 25
            // gives 75. Max(1) avoids dividing by zero.
            this.volumeBar.Value = (this.volumeBar.Height - e.Y) * 100 / Math.Max(1, this.volumeBar.Height);
            this.videoUserControl.setVolume(this.volumeBar.Value);
        }

        /// <summary>
        /// 保存本次观看的播放记录并上传
        /// </summary>
        private void SavePlayRecord()
        {
            string userId = GlobalVariable.CurrentUser?.UserId;
            // Nothing is saved without watched seconds or a user, and the counter is then kept.
            if (watchedSeconds <= 0 || userId == null)
            {
                return;
            }
            new PlayRecordSQL().Add(new PlayRecordModel
            {
                NewGuid = Guid.NewGuid().ToString("N"),
                UserId = userId,
                pojectId = relativeInfo?.projectId,
                classId = ClassId,
                modulId = relativeInfo?.modulId,
                catalogId = relativeInfo?.catalogId,
                courseId = relativeInfo?.courseId,
                coursewareId = PlayId,
                playrdIP = AccessInfoService.GetPublicIp(),
                playrdStarttime = startTime.ToString("yyyy-MM-dd HH:mm:ss"),
                playrdDevice = Utils.GetMachineCode(),
                playrdDevicename = Environment.MachineName,
                playrdDeviceos = Environment.OSVersion.VersionString,
                playrdDeviceversion = Application.ProductVersion,
                playrdMcc = "3",
                playrdDuration = (int)watchedSeconds,
                playrdOfflinestatus = "N"
            });
            // The counter resets after saving, so a later save (end, then close) counts only new
            // viewing.
            watchedSeconds = 0;
            startTime = DateTime.Now;
            VideoHelper.UploadPlayRecord(userId);
        }
    }
}
