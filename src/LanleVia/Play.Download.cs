using CefSharp;
using CefSharp.WinForms;
using ClientCommon.Dto;
using Common.Enums;

namespace LanleVia
{
    /// <summary>
    /// 视频窗口：视频下载页（DownVideo、JsDownVideoEvent）所用的当前课程
    /// </summary>
    public partial class Play
    {
        /// <summary>
        /// 当前课程：班级、科目、模块、课程与目录（节点）的 Id，及其视频课件
        /// </summary>
        public VideoDto CURCOURSE = new VideoDto();

        /// <summary>
        /// 播放页的浏览器
        /// </summary>
        public ChromiumWebBrowser htmlBrowser1
        {
            // This is another name for webBrowser; both refer to one control.
            get { return webBrowser; }
        }

        /// <summary>
        /// 当前课程Id
        /// </summary>
        public string CourseId
        {
            get { return CURCOURSE.courseId; }
            // The value is stored in CURCOURSE, so setting CourseId changes CURCOURSE.courseId.
            set { CURCOURSE.courseId = value; }
        }

        /// <summary>
        /// 播放页转到第二页（该类型的下载列表）
        /// </summary>
        public void ToSecond(DownTypeEnum type)
        {
            // The page's toSecond function receives the enum's integer value.
            htmlBrowser1.ExecuteScriptAsync("toSecond", (int)type);
        }
    }
}
