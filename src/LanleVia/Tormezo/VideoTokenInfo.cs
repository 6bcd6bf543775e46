namespace LanleVia.Tormezo
{
    /// <summary>
    /// Token details returned by the service for one viewer of one video.
    /// </summary>
    public class VideoTokenInfo
    {
        public string Token { get; set; }
        public string UserId { get; set; }
        public string AppId { get; set; }
        public string VideoId { get; set; }
        public string ViewerIp { get; set; }
        public string ViewerId { get; set; }
        public string ViewerName { get; set; }
        public string ExtraParams { get; set; }
        public long Ttl { get; set; }
        public long CreatedTime { get; set; }
        public long ExpiredTime { get; set; }
        public int Iswxa { get; set; }
        public bool Disposable { get; set; }      
    }
}
