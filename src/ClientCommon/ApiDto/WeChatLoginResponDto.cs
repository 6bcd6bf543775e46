namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 微信登录响应
    /// </summary>
    public class WeChatLoginResponDto
    {
        /// <summary>
        /// 案例ID
        /// </summary>
        public string caseId { get; set; }
        /// <summary>
        /// 链接地址
        /// </summary>
        public string urlLink { get; set; }
    }
}
