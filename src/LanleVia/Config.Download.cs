using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ClientCommon.Model;
using Common.Base.Enums;
using Common.Data;
using Common.Dto;

namespace LanleVia
{
    /// <summary>
    /// 视频下载的状态：下载中的课件、已下载的课件（本地下载记录）、下载进度和下载任务
    /// </summary>
    public partial class Config
    {
        private static readonly Config config = new Config();

        public static Config GetConfig()
        {
            return config;
        }

        /// <summary>
        /// 下载中的课件（课件Id, 标题）；下载线程也会改它
        /// </summary>
        public ConcurrentDictionary<string, string> DownIng { get; set; } = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// 当前用户已下载完成的课件（课件Id, 标题），取自本地下载记录 bs_downinfo
        /// </summary>
        public Dictionary<string, string> DownCompleted
        {
            get
            {
                var records = new DownInfoSQL().GetModelList(GlobalVariable.CurrentUser?.UserId) ?? new List<global::Common.Model.DownInfoModel>();
                return records.Where(p => p.Status == (int)DownIngEnum.Completed).GroupBy(p => p.CoursewareId).ToDictionary(p => p.Key, p => p.First().Title);
            }
        }

        /// <summary>
        /// 下载进度（每个下载任务一行；任务开始时整表换成加了新行的副本）
        /// </summary>
        public List<DownProgress> DLProgress { get; set; } = new List<DownProgress>();

        /// <summary>
        /// 提示文字
        /// </summary>
        public Language Lan { get; } = new Language();

        /// <summary>
        /// 下载任务队列
        /// </summary>
        public DownTaskManager DownTasks { get; } = new DownTaskManager();

        /// <summary>
        /// 提示文字
        /// </summary>
        public class Language
        {
            public string Tip { get; set; } = "提示";

            public string Complete { get; set; } = "下载完成";
        }
    }
}
