using Newtonsoft.Json;

namespace LanleVia.PlayerSDK.Tormezo
{
    /// <summary>
    /// Token信息
    /// </summary>
    public class VideoTokenInfo
    {
        /// <summary>
        /// 播放Token字符串
        /// </summary>
        [JsonProperty(PropertyName = "token")]
        public string Token { set; get; }

        /// <summary>
        /// 账号Id
        /// </summary> 
        [JsonProperty(PropertyName = "userId")]
        public string UserId { set; get; }

        /// <summary>
        /// 应用Id
        /// </summary>
        [JsonProperty(PropertyName = "appId")]
        public string AppId { set; get; }

        /// <summary>
        /// 视频vid
        /// </summary>
        [JsonProperty(PropertyName = "videoId")]
        public string VideoId { set; get; }

        /// <summary>
        /// Token对应授权范围，观看者ip
        /// </summary>
        [JsonProperty(PropertyName = "viewerIp")]
        public string ViewerIp { set; get; }

        /// <summary>
        /// Token对应授权范围，观看者Id
        /// </summary>
        [JsonProperty(PropertyName = "viewerId")]
        public string ViewerId { set; get; }

        /// <summary>
        /// Token对应授权范围，观看者名称
        /// </summary>
        [JsonProperty(PropertyName = "viewerName")]
        public string ViewerName { set; get; }

        /// <summary>
        /// 自定义参数，回调给开发者
        /// </summary>
        [JsonProperty(PropertyName = "extraParams")]
        public string ExtraParams { set; get; }

        /// <summary>
        /// 有效时长，单位秒，过期则失效
        /// </summary>
        [JsonProperty(PropertyName = "ttl")]
        public long Ttl { set; get; }

        /// <summary>
        /// 创建时间，UnixTime的Timestamp格式
        /// </summary>
        [JsonProperty(PropertyName = "createdTime")]
        public long CreatedTime { set; get; }

        /// <summary>
        /// 过期时间，UnixTime的Timestamp格式
        /// </summary>
        [JsonProperty(PropertyName = "expiredTime")]
        public long ExpiredTime { set; get; }

        /// <summary>
        /// 记录授权点播的2018 0324新增数据
        /// </summary>
        [JsonProperty(PropertyName = "iswxa")]
        public int IsWechatMiniProgram { set; get; }

        /// <summary>
        /// 能否离线播放（适用于移动端应用）
        /// </summary>
        [JsonProperty(PropertyName = "disposable")]
        public bool Disposable { set; get; }
    }
}
