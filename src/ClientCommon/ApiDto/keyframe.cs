/*
 * Holds one keyframe's string ids, name and status, two int fields that default to 0, and a
 * settable isDone flag.
 */
namespace ClientCommon.ApiDto
{
    public class keyframe
    {
        public string keyframeId { get; set; }

        public string keyframeName { get; set; }

        public int keyframeTime { get; set; }

        public string paperId { get; set; }

        public int keyframeSeq { get; set; }

        public string answersheetStatus { get; set; }

        /// <summary>
        /// 本次播放中已作答（不再弹出）
        /// </summary>
        public bool isDone { get; set; }
    }
}
