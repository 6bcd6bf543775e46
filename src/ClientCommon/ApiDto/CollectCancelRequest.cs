namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 取消收藏请求
    /// </summary>
    public class CollectCancelRequest
    {
        /// <summary>
        /// 收藏ID
        /// </summary>
        public string collectId { get; set; }
    }
}
