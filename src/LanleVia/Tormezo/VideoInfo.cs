using System.Collections.Generic;

namespace LanleVia.Tormezo
{
    /// <summary>
    /// One video entry from the list call.
    /// </summary>
    public class VideoInfo
    {
        public string Title { get; set; }
        public string Vid { get; set; }
    }

    /// <summary>
    /// Envelope for the list call; Data is read only when Code is 200.
    /// </summary>
    public class VideoListResponse
    {
        public int Code { get; set; }
        public string Status { get; set; }
        public string Message { get; set; }
        public List<VideoInfo> Data;
    }
}
