namespace ClientCommon.Dto
{
    /// <summary>
    /// 下载访问统计
    /// </summary>
    public class DownLogDto
    {
        /// <summary>
        /// 访问设备类型 1 客户端 2 android 3 IOS
        /// </summary>
        public int DeviceType { get; set; }

        /// <summary>
        /// 客户端IP(统计客户端IP)
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// 客户端操作系统  Win7等 不同显示不同
        /// </summary>
        public string OSName { get; set; }
        /// <summary>
        /// 客户端系统版本  32位或64位
        /// </summary>
        public string OSVersion { get; set; }
        /// <summary>
        /// 访问用户Id
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 课件Id
        /// </summary>
        public string CoursewareId { get; set; }

    }
}
