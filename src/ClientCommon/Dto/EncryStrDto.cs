namespace ClientCommon.Dto
{
    /// <summary>
    /// 加密实体类
    /// </summary>
    public class EncryStrDto
    {
        /// <summary>
        /// 新密钥
        /// </summary>
        public string encryptKey { get; set; }

        /// <summary>
        /// 新字符串
        /// </summary>
        public string encryptData { get; set; }

        /// <summary>
        /// 加密方式
        /// </summary>
        public string encryptType { get; set; }
    }
}
