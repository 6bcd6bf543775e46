using Newtonsoft.Json;

namespace ClientCommon.Dto
{
    /// <summary>
    /// The names the download page's bridge (JsDownVideoEvent) uses for the item's members.
    /// </summary>
    public partial class CourseWareVideo
    {
        /// <summary>
        /// 课件Id（同 coursewareId）
        /// </summary>
        [JsonIgnore]
        public string CourseWareID { get => coursewareId; set => coursewareId = value; }

        /// <summary>
        /// 课件名称（同 coursewareName）
        /// </summary>
        [JsonIgnore]
        public string CourseWareName { get => coursewareName; set => coursewareName = value; }

        /// <summary>
        /// 课件类型（同 courseWareType，3 为视频）
        /// </summary>
        [JsonIgnore]
        public string type { get => courseWareType; set => courseWareType = value; }

        /// <summary>
        /// 所属目录（节点）Id
        /// </summary>
        public string PID { get; set; }
    }
}
