using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClientCommon.ApiDto;
using Common.Model.TormezoModel;

namespace LanleVia.PlayFrm
{
    /// <summary>
    /// 答题卡上一题的作答与解析（页面脚本用）
    /// </summary>
    public class CCParseInfo
    {
        public string userAnswer { get; set; }
        public string analysis { get; set; }
        public string corrects { get; set; }
        public string isCollect { get; set; }
        public int overType { get; set; }
        public bool lockStatus { get; set; }
        public int type { get; set; }
    }

    /// <summary>
    /// 试卷的一题（页面用）：题目、它在答题卡上的作答、序号
    /// </summary>
    public class AnswerDetails
    {
        /// <summary>
        /// question must not be null. sheet may be null, which leaves userAnswer null.
        /// </summary>
        public AnswerDetails(QuestionInfo question, QuestionSheetInfo sheet, int index)
        {
            questionId = question.questionId;
            questionTitle = question.questionTitle;
            questionContent = question.questionContent;
            questionType = question.questionType;
            seq = question.paperquestiondetailSeq;
            score = question.score;
            collectStatus = question.collectStatus;
            userAnswer = sheet?.AnswerContent;
            this.index = index;
        }

        public string questionId { get; set; }
        public string questionTitle { get; set; }
        public string questionContent { get; set; }
        public int questionType { get; set; }
        public int seq { get; set; }
        public int score { get; set; }
        public string collectStatus { get; set; }
        public string userAnswer { get; set; }
        public int index { get; set; }
    }

    /// <summary>
    /// 智能学习的一次答题（页面用）
    /// </summary>
    public class WisdomData
    {
        public WisdomData(CCAnswerSheetListDto item)
        {
            paperId = item.paperId;
            paperName = item.paperName;
            answersheetId = item.answersheetId;
            questionTotal = item.questionTotal;
            recordDate = item.answersheetRecorddate;
            durationTime = item.answersheetDurationtime;
            rightRate = item.answerRightprob;
            // Only exactly "Y" gives 1; any other value, null included, gives 0.
            submitStatus = item.answersheetStatus == "Y" ? 1 : 0;
        }

        public string paperId { get; set; }
        public string paperName { get; set; }
        public string answersheetId { get; set; }
        public int questionTotal { get; set; }
        public string recordDate { get; set; }
        public int durationTime { get; set; }
        public double rightRate { get; set; }

        /// <summary>
        /// 1 已交卷
        /// </summary>
        public int submitStatus { get; set; }
    }

    /// <summary>
    /// 当前预览的文档图片（DocumentImgFrm）
    /// </summary>
    public static class CurrDocImgFrm
    {
        /// <summary>
        /// This is static: one image is shared by every form.
        /// </summary>
        public static Image CurrImgBmp { get; set; }
    }

    /// <summary>
    /// 答题卡的逐题解析，显示在播放窗体中；isAll 为 false 时只列没全对的题
    /// </summary>
    public class wisdom_Dalbevo_listAnalysis : UserControl
    {
        public wisdom_Dalbevo_listAnalysis(Records form, string answerId, string paperId, string isAll, string isCollect, string questionType, int showpart)
        {
            // IntegralHeight false lets the list fill the area instead of snapping to whole rows.
            var list = new ListBox { Dock = DockStyle.Fill, Font = new Font("微软雅黑", 11F), IntegralHeight = false };
            var close = new Button { Dock = DockStyle.Top, Height = 32, Text = "关闭解析" };
            // Closing shows the play page again. Dispose also takes this control off its parent.
            close.Click += (s, e) => { (FindForm() as Play)?.setLayerShow(true); Dispose(); };
            var parse = Global.PLMFApi.GetPaperAnswerParse(Global.CouserCourseListItem.ProjectCode, paperId, answerId, Current.UserData?.LoginToken, 0, Current.UserData?.UserCode);
            // isAll must be exactly "true" to list every question; any other value lists only
            // those with AllCorrect 0. A null parse lists nothing.
            foreach (var q in parse?.QuestionParseDetail.Where(q => isAll == "true" || q.AllCorrect == 0) ?? Enumerable.Empty<QuestionParseInfo>())
            {
                // Only the text before the first "*|$|" is shown; e.g. "A*|$|B" shows "A".
                list.Items.Add($"{q.No}. 你的答案：{q.AnswerContent}  正确答案：{q.QuestionAnswerResult.Split(new[] { "*|$|" }, StringSplitOptions.None)[0]}");
            }
            // Docking lays out the last-added control first, so the Top button takes its strip and
            // the list fills the rest.
            Controls.Add(list);
            Controls.Add(close);
            Dock = DockStyle.Fill;
        }
    }
}

namespace LanleVia.Common
{
    public static class ClientInit
    {
        /// <summary>
        /// 程序目录
        /// </summary>
        public static string GetAppPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
