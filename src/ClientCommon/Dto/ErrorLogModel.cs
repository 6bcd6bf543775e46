using System;

namespace ClientCommon.Dto
{
    /// <summary>
    /// 错误日志
    /// </summary>
    [Serializable]
    public class ErrorLogModel
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 请求的Url
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 请求的Url的IP
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// 1操作错误 2漏洞警告
        /// </summary>
        public int LogType { get; set; }
        /// <summary>
        /// 1.监控客户端日志 3.检查客户端日志 5.U盘客户端日志 7.备课客户端日志  9.启动程序日志  --新增
        /// 102.Api日志
        /// </summary>
        public int LogEvent { get; set; }
        /// <summary>
        /// 具体的错误描述
        /// </summary>
        public string Exception { get; set; }
        /// <summary>
        /// 1客户端、2android、3IOS
        /// </summary>
        public int Source { get; set; }
        /// <summary>
        /// 客户端操作系统  Win7等 不同显示不同
        /// </summary>
        public string OSName { get; set; }
        /// <summary>
        /// 客户端系统版本  32位或64位
        /// </summary>
        public string OSVersion { get; set; }
        /// <summary>
        /// 记录生成的时间
        /// </summary>
        public DateTime VisitTime { get; set; }
        /// <summary>
        /// token
        /// </summary>
        public string Token { get; set; }
    }
}
