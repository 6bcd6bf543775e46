using ClientCommon.Helper;
using Newtonsoft.Json;
using System;

namespace ClientCommon.ApiDto
{
    /// <summary>
    /// 登录日志
    /// </summary>
    [Serializable]
    public class UloginSaveDto
    {
        /// <summary>
        /// 登录状态Ulogin
        /// </summary>
        public string loginStatus { get; set; }
        /// <summary>
        /// 登录类型Ulogin
        /// </summary>
        public string loginType { get; set; }
        /// <summary>
        /// 登录账号Ulogin
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 终端登录账户的类型Ulogin
        /// </summary>
        public string clientType { get; set; }
        /// <summary>
        /// 登录时间Ulogin
        /// </summary>
        [JsonConverter(typeof(CustomApiDateTimeConverter))]
        public DateTime loginDate { get; set; }
        /// <summary>
        /// 登录IP Ulogin
        /// </summary>
        public string loginIp { get; set; }
        /// <summary>
        /// 登录日志余文本 Ulogin
        /// </summary>
        public string logRemark { get; set; }
        /// <summary>
        /// 分支Ulogin
        /// </summary>
        public string brandId { get; set; }
        /// <summary>
        /// 终端版本Ulogin
        /// </summary>
        public string deviceVersion { get; set; }
        /// <summary>
        /// 终端编号Ulogin
        /// </summary>
        public string deviceNo { get; set; }
    }
}
