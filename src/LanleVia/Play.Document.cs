using ClientCommon.ApiDto;
using ClientCommon.Helper;
using Common.Common;
using Common.Model.TormezoModel;
using Common.Service;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ToastNotifications.WinForm;

namespace LanleVia
{
    /// <summary>
    /// 播放窗体的文档下载（DownDocumentFrm、JsDownDocumentEvent）与答题记录（Records、JsRecordEvent）
    /// </summary>
    public partial class Play
    {
        private int downloadNum;
        private DocumentDownloadUiViewModel documentDownloadUiViewModel;

        /// <summary>
        /// 文档下载的界面数据
        /// </summary>
        public DocumentDownloadUiViewModel DocumentDownloadUiViewModel
        {
            // Created on first read; every later read returns the same instance.
            get { return documentDownloadUiViewModel ?? (documentDownloadUiViewModel = new DocumentDownloadUiViewModel()); }
        }

        public DownResService DownResService { get; } = new DownResService();

        /// <summary>
        /// 是否单个下载文档（批量下载时为 false）
        /// </summary>
        public bool IsDocumentDownload { get; set; }

        public void AddDownloadNum()
        {
            // Interlocked keeps the count right when several threads change it at once.
            Interlocked.Increment(ref downloadNum);
        }

        public void RemoveDownloadNum()
        {
            Interlocked.Decrement(ref downloadNum);
        }

        /// <summary>
        /// 在窗体线程执行
        /// </summary>
        public NotificationDispatcher Dispatcher => new NotificationDispatcher(this);

        /// <summary>
        /// 本视频的试卷（关键帧的试卷）与班级
        /// </summary>
        public PlayInfo PlayInfo => new PlayInfo { RoomExamUniqueCode = string.Join(",", KeyFrames.Select(k => k.paperId)), PlanUniqueCode = ClassId, StudyMode = CCLiveStudyType.Normal };

        /// <summary>
        /// 打开答题记录窗口，记录所在的班级、项目、科目为本课件的
        /// </summary>
        private void OpenRecords(string showpart)
        {
            // These are set before the records window below is created.
            Global.CouserCourseListItem.ProjectCode = relativeInfo?.projectId;
            var user = Current.UserData;
            if (user != null)
            {
                user.ClassCode = ClassId;
                user.ProjectCode = relativeInfo?.projectId;
                // The subject comes from the first answer sheet of this video's papers (pageSize
                // 1). It is null when there is no sheet or no data. PlayInfo is rebuilt on each
                // read, and its paper list is empty when there are no key frames.
                user.SubjectName = this.GetAnswerSheet(new AnswerSheetRequest { paperIds = PlayInfo.RoomExamUniqueCode, pageSize = 1 }).Data?.data?.FirstOrDefault()?.subjectName;
            }
            // Only one records window is kept: the old one is closed before the new one replaces
            // it.
            Global.RecordWindowF?.Close();
            Global.RecordWindowF = new PlayFrm.Records(this, showpart);
            Global.RecordWindowF.Show(this);
        }

        /// <summary>
        /// 显示或隐藏播放页面
        /// </summary>
        public void setLayerShow(bool show)
        {
            this.webBrowser.Visible = show;
        }

        /// <summary>
        /// 解析显示在视频上面
        /// </summary>
        public void addParseFromPlay(Control parse, object owner, int layer)
        {
            // BringToFront draws the parse above the video, which shares videoPanel.
            this.videoPanel.Controls.Add(parse);
            parse.BringToFront();
        }

        /// <summary>
        /// 标题显示解析的来源
        /// </summary>
        public void setReport_ShowParseRecordNotOpen(string name)
        {
            // The title is rebuilt from the form text each time, so repeated calls don't stack
            // names.
            this.titleLabel.Text = this.Text + " - " + name;
        }
    }
}
