using System.Collections.Generic;
using Newtonsoft.Json;

namespace ClientCommon.Dto
{
    /// <summary>
    /// The names the download page's bridge (JsDownVideoEvent) uses for the entry's members.
    /// </summary>
    public partial class VideoDto
    {
        /// <summary>
        /// 目录下的视频课件（同 list）
        /// </summary>
        [JsonIgnore]
        public List<CourseWareVideo> CourseWare => list ?? (list = new List<CourseWareVideo>());

        /// <summary>
        /// 课程Id（同 courseId）
        /// </summary>
        [JsonIgnore]
        public string ProID { get => courseId; set => courseId = value; }

        /// <summary>
        /// 目录（节点）Id（同 catalogId）
        /// </summary>
        [JsonIgnore]
        public string NodeID { get => catalogId; set => catalogId = value; }
    }
}
