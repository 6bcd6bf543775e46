namespace LanleVia.Tormezo
{
    /// <summary>
    /// Envelope for the token call; Code 200 means Data holds the token.
    /// </summary>
    public class VideoTokenResponse
    {
        public int Code { get; set; }
        public string Status { get; set; }
        public string Message { get;set; }
        public VideoTokenInfo Data { get; set; }
    }
}
