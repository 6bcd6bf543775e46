namespace ClientCommon.ApiDto
{
    /// <summary>
    /// Every field is a string, including the coded status values, so compare against "1", "2" or
    /// "0" as text rather than parsing to numbers.
    /// </summary>
    public class WeChatLoginStatusResponseDto
    {
        /// <summary>
        /// 校验全城【token】
        /// </summary>
        public string token { get; set; }

        /// <summary>
        /// 学生UUID
        /// </summary>
        public string userId { get; set; }

        /// <summary>
        /// 教室登录ID
        /// </summary>
        public string loginId { get; set; }

        /// <summary>
        /// 学生手机号
        /// </summary>
        public string userMobile { get; set; }

        /// <summary>
        /// 扫码状态（1 已扫码2 已确认）
        /// </summary>
        public string schemeStatus { get; set; }

        /// <summary>
        /// 是否重复登录 (0 否 1 是)
        /// </summary>
        public string isRepeated { get; set; }

        /// <summary>
        /// 绑定方式（1：扫码 2：验证码）
        /// </summary>
        public string linkType { get; set; }

        /// <summary>
        /// 是否已绑定微信（Y/N）
        /// </summary>
        public string linkResult { get; set; }
    }
}
